// Stand-in for Unity's Input, fed by the host: one pointer (the mouse, button 0, which is also
// "Fire1") in pixels with the origin at the bottom left, as in Unity; no touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		private static float pointerX, pointerY;
		private static bool held, heldBefore;
		private static float lastX, lastY;
		internal static Vector2 pressPoint;

		/// <summary>
		/// The host sets where the pointer is (pixels, origin top left) and whether it is held,
		/// for the next frame.
		/// </summary>
		public static void SetPointer(float x, float y, bool down)
		{
			pointerX = x;
			pointerY = y;
			held = down;
		}

		internal static Vector2 guiPoint { get { return new Vector2(pointerX, pointerY); } }

		internal static void BeginFrame()
		{
			down = held && !heldBefore;
			up = !held && heldBefore;
			moved = held && heldBefore && (pointerX != lastX || pointerY != lastY);
			if (down) pressPoint = guiPoint;
			heldBefore = held;
			lastX = pointerX;
			lastY = pointerY;
		}

		private static bool down, up, moved;

		internal static IEnumerable<GUI.EventType> Events()
		{
			if (down) yield return GUI.EventType.MouseDown;
			if (moved) yield return GUI.EventType.MouseDrag;
			if (up) yield return GUI.EventType.MouseUp;
		}

		public static Vector3 mousePosition { get { return new Vector3(pointerX, Screen.height - pointerY, 0); } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && down; }

		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && up; }

		public static Touch[] touches { get { return new Touch[0]; } }
	}
}
