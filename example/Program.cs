// The host: plays the engine's part. It loads the loading scene, then runs frames for the lines
// typed on standard input (one frame each unless said):
//   frames N        N frames
//   tap X Y         a finger down, then up (two frames); layout pixels, origin at the top left
//   down X Y, move X Y, up X Y
//   tilt A          the phone's tilt that steers
//   back            the phone's Back key
//   screen          prints what the GUI drew in the last frame (no frame)
// Saves go to PlayerPrefs.txt in the current folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		PlayerPrefs.file = "PlayerPrefs.txt";
		Scenes.Register();
		Engine.LoadScene("Init");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Frame(); break;
			case "tap": Finger(TouchPhase.Began, w); Frame(); Finger(TouchPhase.Ended, w); Frame(); break;
			case "down": Finger(TouchPhase.Began, w); Frame(); break;
			case "move": Finger(TouchPhase.Moved, w); Frame(); break;
			case "up": Finger(TouchPhase.Ended, w); Frame(); break;
			case "tilt": Input.acceleration = new Vector3(0, Number(w[1]), 0); Frame(); break;
			case "back": Input.released.Add(KeyCode.Escape); Frame(); break;
			case "screen": Print(); break;
			default: Console.WriteLine("unknown: " + line); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Finger(TouchPhase phase, string[] w)
	{
		float x = Number(w[1]) * Screen.width / MainScript.ScreenWidth;
		float y = Screen.height - Number(w[2]) * Screen.height / MainScript.ScreenHeight;
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = phase } };
	}

	static void Frame()
	{
		Engine.Frame();
		// A finger left down stays still in the next frame; a lifted one is gone.
		if (Input.touches.Length == 0) return;
		Touch t = Input.touches[0];
		Input.touches = t.phase == TouchPhase.Ended ? new Touch[0] : new Touch[] { new Touch { position = t.position, phase = TouchPhase.Stationary } };
	}

	static void Print()
	{
		foreach (string line in ScreenLines()) Console.WriteLine(line);
	}

	/// <summary>One line a box drawn in the last frame; a row of digit glyphs cut from a number strip reads as its number.</summary>
	public static List<string> ScreenLines()
	{
		List<string> lines = new List<string>();
		List<GUIBox> boxes = GUI.drawn;
		for (int i = 0; i < boxes.Count; i++)
		{
			GUIBox b = boxes[i];
			if (Digit(b) >= 0)
			{
				string number = string.Empty;
				int first = i;
				for (; i < boxes.Count && Digit(boxes[i]) >= 0 && boxes[i].style == b.style
					&& Math.Abs(boxes[i].group.x - (b.group.x + (i - first) * b.group.width)) < 0.01f; i++)
					number += Digit(boxes[i]);
				i--;
				lines.Add("  " + b.style + " " + number + " at " + b.group.x + "," + b.group.y);
				continue;
			}
			Rect r = b.rect;
			if (b.grouped) { r.x += b.group.x; r.y += b.group.y; }
			lines.Add("  " + b.style + (string.IsNullOrEmpty(b.text) ? "" : " \"" + b.text + "\"") + " " + r + (b.grouped ? " in " + b.group : ""));
		}
		return lines;
	}

	static int Digit(GUIBox b)
	{
		if (!b.grouped || (b.style != "shuzi" && b.style != "goldno")) return -1;
		return (int)Math.Round(-b.rect.x / (b.rect.width / 10));
	}
}
