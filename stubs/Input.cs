// Stand-in for the Unity engine (see README): keys and the left mouse button, set by the start's
// typed input; a press or release is seen for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool held;
		static bool pressed;
		static bool released;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		// Puts the button down at the point, or moves it there while it is held.
		public static void Press(Vector3 point)
		{
			mousePosition = point;
			pressed = !held;
			held = true;
		}

		public static void Release()
		{
			released = held;
			held = false;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			pressed = false;
			released = false;
		}
	}
}
