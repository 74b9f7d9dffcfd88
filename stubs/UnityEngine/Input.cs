// Stand-in for the Unity engine: time, screen and input. The host sets the input between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27, A = 97, D = 100, S = 115, W = 119 }

	public struct Touch
	{
		// Screen pixels, origin at the bottom left.
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		// Keys held this frame, and those pressed or released in it; cleared after each frame but the held ones.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		public static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
			for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
			touches = new Touch[0];
			acceleration = mousePosition = Vector3.zero;
			for (int i = 0; i < 3; i++) mouse[i] = false;
		}
	}
}
