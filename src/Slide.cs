/*
 * Plays a sprite-sheet animation by moving the main texture offset across a grid of cols by rows
 * cells. Awake sets the one-cell scale and the frame count. Each Update counts down the current
 * frame's delay. When the delay runs out, Update either destroys the object at the end of a
 * non-looping run or advances the index and shows the next cell, optionally remapped through
 * frames.
 */
using UnityEngine;

public class Slide : MonoBehaviour
{
	public int cols;
	public int rows;
	public bool loop;
	public int[] frames;
	public float[] delays;

	int index;
	int frame;
	int frameCount;
	int loopCount;	
	float delay;
	float offcol;
	float offrow;

	Vector2 offset;
	Vector2 offsetTemp = new Vector2();
	
	// Use this for initialization
	void Awake () 
	{
		offcol = 1f / cols;
		offrow = 1f / rows;
		renderer.material.SetTextureScale ("_MainTex", new Vector2 (offcol, offrow)); 

		if (HasFrameSort ()) {
			frameCount = frames.Length;
		} else {
			frameCount = cols * rows;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (UpdateDelay ()) {
			if(IsFrameEnd()){
				FrameEnd();
			}else{
				DoIndex();
				UpdateFrame();
			}
		}
	}
	bool UpdateDelay()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return false;
		}
		return true;
	}
	
	float GetDelay(int frame)
	{
		// Delays repeat when there are fewer of them than frame numbers: with 3 delays, frame 7
		// uses delays[1].
		return delays [frame % delays.Length];
	}

	void UpdateFrame()
	{
		frame = GetFrame (index);
		delay = GetDelay (frame);
		offset = GetOffset ();
		renderer.material.SetTextureOffset ("_MainTex", offset); 
	}

	public void Replay()
	{
		index = 0;
		UpdateFrame ();
	}

	void DoIndex()
	{
		if (loop) {
			if(index == 0)
				loopCount ++;
			index = ++index % frameCount;
		} else {
			index = Mathf.Clamp(++index,0,frameCount - 1);
		}
	}

	Vector2 GetOffset()
	{
		// Cells count left to right, then row by row: with cols 4, frame 5 is column 1, row 1,
		// giving offset (0.25, 0.5) when rows is 2.
		int col = GetCol (frame);
		int row = GetRow (frame);
		offsetTemp.x = offcol * col;
		offsetTemp.y = offrow * row;
		return offsetTemp;
	}

	int GetCol(int frame)
	{
		return frame % cols;
	}
	int GetRow(int frame)
	{
		return frame / cols;
	}
	int GetFrame(int index)
	{
		if (!HasFrameSort ())
			return index;
		return frames [index];
	}

	bool HasFrameSort()
	{
		return !(frames == null || frames.Length == 0);
	}

	bool IsFrameEnd()
	{
		return !loop && index == frameCount - 1;
	}

	void FrameEnd()
	{
		Object.Destroy (this.gameObject);
	}
}
