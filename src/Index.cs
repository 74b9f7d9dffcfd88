/*
 * Combines a clamped integer cursor with a float timer that eases between 0 and timeMax. The
 * integer constructors set min, max and len for stepping; the float ones set focus to -1 and seed
 * time, where -1 means idle. ToChange moves time toward timeMax or 0 by direction, and IsEnd
 * reports arrival only after SetLast or SetLastDirection marked the step as final.
 */
using UnityEngine;
#region 索引类

/// <summary>
/// 索引类
/// </summary>
public class Index {
	// index.
	public const byte FIRST = 0x00;    // 第 1 个.
	public const byte SECOND = 0x01;   // 第 2 个.
	public const byte THIRD = 0x02;    // 第 3 个.
	
	public int focus;      // 当前
	public int next;       // 下一个.
	public int min;        // 最小值.
	public int max;        // 最大值.
	public int len;        // 长度.
	
	public bool direction;      // 方向.
	public float time;        // 时间.
	public float timeMax;      // 时间最大值.
	
	private bool isLast;       // 最后一个动作.
	
	private float ppTime;         // ping pong time(来回).
	private float ppTimeMax;         // ping pong time max(来回).
	
	// constructor.
	public Index (int len) {
		this.len = len;
		this.focus = 0;
		this.min = 0;
		this.max = len - 1;
	}
	
	public Index (int min, int max) {
		this.focus = 0;
		this.min = min;
		this.max = max;
		// For example min 2, max 5 gives len 4.
		len = max - min + 1;
	}
	
	public Index (float timeMax) {
		// The float constructors leave min and max at 0, so SetIndex, Add and Sub clamp focus to
		// 0.
		this.focus = -1;
		this.time = -1;
		this.timeMax = timeMax;
		this.direction = false;
	}
	
	public Index (float time, float timeMax) {
		this.focus = -1;
		this.time = time;
		this.timeMax = timeMax;
		this.direction = false;
	}
	
	public Index (float time, float timeMax, bool direction, bool isLast) {
		this.focus = -1;
		this.time = time;
		this.timeMax = timeMax;
		this.direction = direction;
		this.isLast = isLast;
	}
	
	public Index (int len, float time, float timeMax) {
		this.focus = -1;
		this.len = len;
		this.min = 0;
		this.max = len - 1;
		this.time = time;
		this.timeMax = timeMax;
		this.direction = false;
	}
	
	public Index (float time, float timeMax, float ppTime, float ppTimeMax) {
		this.focus = -1;
		this.time = time;
		this.timeMax = timeMax;
		this.ppTime = ppTime;
		this.ppTimeMax = ppTimeMax;
		this.direction = false;
	}
	
	// 焦点.
	public bool IsFocus(int index) {
		return focus == index;
	}
	
	// 还原时间.
	public void Feel() {
		time = 0;
	}
	
	public bool IsFeel() {
		// Exact float comparison; it holds after ToMin because that clamps time to exactly 0.
		return time == 0;
	}
	
	// 无限时间.
	public void Idle() {
		time = -1;
	}
	
	public bool IsIdle() {
		return time == -1;
	}
	
	// 最大时间.
	public void Busy() {
		time = timeMax;
	}
	
	public bool IsBusy() {
		return time == timeMax;
	}
	public bool IsBusy(int focus) {
		return time == timeMax && this.focus == focus;
	}
	
	// 时间.
	public bool IsLack() {
		return time <= 0;
	}
	public float LackTime() {
		// Fraction of timeMax left: time 1.5 of timeMax 2 gives 0.75, and SurplusTime then gives
		// 0.25.
		return time / timeMax;
	}
	public float SurplusTime() {
		return (timeMax - time) / timeMax;
	}
	
	// Ping Pong
	public void PingPongTime() {
		
	   // Mathf.PingPong makes ppTime rise from 0 to ppTimeMax and back with game time, separate
	   // from time.
	   ppTime = Mathf.PingPong(Time.time, ppTimeMax);
     
	  

	}
	public float PPLackTime() {
		return ppTime / ppTimeMax;
	}
	
	// 方向.
	public void ToChange(float toMin, float toMax) {
		if (direction) {
			ToMax(toMax);
		} else {
			ToMin(toMin);
		}
	}
	
	public void ToMin (float offset)
     {
		// The clamp lands time exactly on 0 so IsFeel and IsEnd can match; time 0.3 with offset
		// 0.5 ends at 0, and an idle -1 is also pulled up to 0.
		if (time == 0) {
			return;
		}
		time -= offset;
		if (time < 0) {
			time = 0;
		}
	}
	
	public void ToMax (float offset)
      {
		if (time == timeMax) {
			return;
		}
		time += offset;
		// Clamping to exactly timeMax is what lets IsBusy and IsEnd's equality checks succeed.
		if (time > timeMax) {
			time = timeMax;
		}
	}
	
	// 最后一个索引.
	public void SetLastDirection(bool direction) {
		this.direction = direction;
		this.isLast = true;
	}
	public void SetLast() {
		this.isLast = true;
	}
	
	public bool IsEnd() {
		// Without the last-step flag the timer never counts as ended, whatever its value.
		if (!isLast) {
			return false;
		}
		if (direction) {
			return time == timeMax;
		}
		return time == 0;
	}
	
	///设置索引.
	public void SetIndex(int index) {
		focus = Mathf.Clamp(index, min, max);
	}
	
	///下一个索引.
	public void Next(int offset) {
		// Moves next, not focus, within the same min and max bounds.
		next = Mathf.Clamp(next+offset, min, max);
	}
	
	///增加索引.
	public void Add() {
		focus = Mathf.Clamp(focus+1, min, max);
	}
	
	///相减索引.
	public void Sub() {
		focus = Mathf.Clamp(focus-1, min, max);
	}
}
#endregion
