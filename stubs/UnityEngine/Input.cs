// Stand-in for the Unity 4 engine's input: what the scripts read, and the host's side that hands in
// the player's touches, keys and mouse buttons for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Space, R }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
	}

	public static class Input
	{
		static readonly List<Touch> frameTouches = new List<Touch>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<int> buttons = new HashSet<int>();
		internal static Vector2 guiMousePosition;

		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static int touchCount { get { return frameTouches.Count; } }

		public static Touch GetTouch(int index) { return frameTouches[index]; }

		public static bool GetKey(KeyCode key) { return held.Contains(key) || pressed.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return buttons.Contains(button); }

		/// <summary>Host side: a touch for the next frame only.</summary>
		public static void AddTouch(Touch touch) { frameTouches.Add(touch); }

		/// <summary>Host side: a key pressed in the next frame, and held in it.</summary>
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		/// <summary>Host side: a key held down from the next frame on, until released.</summary>
		public static void HoldKey(KeyCode key) { held.Add(key); }

		public static void ReleaseKeys() { held.Clear(); }

		/// <summary>Host side: a mouse button pressed in the next frame, at a point of the GUI (from the top left).</summary>
		public static void PressMouseButton(int button, Vector2 guiPosition)
		{
			buttons.Add(button);
			guiMousePosition = guiPosition;
		}

		internal static void EndFrame()
		{
			frameTouches.Clear();
			pressed.Clear();
			buttons.Clear();
		}
	}
}
