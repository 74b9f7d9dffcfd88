// Stand-in for the Unity engine's immediate-mode GUI. Nothing is rendered: each Box is recorded
// with its style, rect, text and enclosing group for the frame, and the host prints the record.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object { }

	public class GUIBox
	{
		public string style, text;
		// Layout units; the rect is inside the group, the group is in layout units of the screen.
		public Rect rect, group;
		public bool grouped;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static readonly List<GUIBox> drawn = new List<GUIBox>();
		static readonly Stack<Rect> groups = new Stack<Rect>();

		public static void Box(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new GUIBox { style = style == null ? string.Empty : style.name, text = text, rect = position, grouped = groups.Count > 0, group = groups.Count > 0 ? groups.Peek() : new Rect() });
		}
		public static void BeginGroup(Rect position)
		{
			if (groups.Count > 0) { Rect outer = groups.Peek(); position.x += outer.x; position.y += outer.y; }
			groups.Push(position);
		}
		public static void EndGroup() { groups.Pop(); }
	}

	public enum EventType { Repaint }

	/// <summary>The GUI event being handled: the stand-in calls OnGUI once a frame, as the repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.Translate(pivotPoint) * Matrix4x4.RotateZ(angle) * Matrix4x4.Translate(new Vector2(-pivotPoint.x, -pivotPoint.y)) * GUI.matrix;
		}
	}
}
