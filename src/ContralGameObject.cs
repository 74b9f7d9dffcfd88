/*
 * Turns the shared per-frame touch tables in GameTouch into began, moved and ended callbacks for a
 * subclass. OnTouch reads whatever GameTouch.OnUpdate last stored, skips slots whose positions are
 * zero, and dispatches by state; TS_HOLD and TS_FREE raise no callback. begin, move and end keep
 * the Y-flipped positions.
 */
using UnityEngine;

public abstract class ContralGameObject : MonoBehaviour {

	public Vector2 begin;
	public Vector2 move;
	public Vector2 end;
	
	public abstract void OnTouchBegan(GameTouch touch, int touchIndex, float x, float y);
	public abstract void OnTouchMoved(GameTouch touch, int touchIndex, float x, float y);
	public abstract void OnTouchEnded(GameTouch touch, int touchIndex, float x, float y);
	
	public void OnTouch() {
		for (int i = 0; i < GameTouch.touchCount; ++i) {
			byte touchState = GameTouch.touchStates[i];
			
			if (GameTouch.convertPositions[i] == Vector2.zero || GameTouch.positions[i] == Vector3.zero)continue;
			
			switch (touchState) {
			case GameTouch.TS_DOWN:  OnDown(i); break;
			case GameTouch.TS_MOVE:  OnMove(i); break;
			case GameTouch.TS_UP:    OnUp(i);   break;
			}
		}
	}
	// 当按下时.
	private void OnDown(int touchIndex) {
		begin = GameTouch.convertPositions[touchIndex];
		OnTouchBegan(GameTouch.me, touchIndex,
			GameTouch.positions[touchIndex].x, GameTouch.positions[touchIndex].y);
     
	}
	// 当拖动时.
	private void OnMove(int touchIndex) {
		// move is the offset from the last press point; a press at (100,50) now at (130,40) gives
		// (30,-10).
		move = GameTouch.convertPositions[touchIndex] - begin;
		OnTouchMoved(GameTouch.me, touchIndex,
			GameTouch.positions[touchIndex].x, GameTouch.positions[touchIndex].y);
     
	}
	// 当松开时.
	private void OnUp(int touchIndex) {
		end = GameTouch.convertPositions[touchIndex];
		move = Vector2.zero;
		OnTouchEnded(GameTouch.me, touchIndex,
			GameTouch.positions[touchIndex].x, GameTouch.positions[touchIndex].y);
	}


}
