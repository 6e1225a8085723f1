// Stand-in for the Unity engine's Input, Touch, TouchPhase, DeviceOrientation (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	//! @brief	One finger on the screen (screen pixels, origin bottom left); the host fills it.
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	//! @brief	Touches and mouse as the host sets them; they stay until the host sets others.
	public static class Input
	{
		static Touch[] s_Touches;
		static bool s_Mouse, s_MousePrev;

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static DeviceOrientation deviceOrientation { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButton(int button) { return button == 0 && s_Mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Mouse && !s_MousePrev; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Mouse && s_MousePrev; }

		//! @brief	Host: the touches of the coming frames.
		public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }
		//! @brief	Host: the mouse (left button) of the coming frames.
		public static void SetMouse(Vector3 position, bool down) { mousePosition = position; s_Mouse = down; }

		static Input() { Reset(); }
		internal static void EndFrame() { s_MousePrev = s_Mouse; }
		internal static void Reset()
		{
			s_Touches = new Touch[0];
			s_Mouse = s_MousePrev = false;
			mousePosition = Vector3.zero;
			deviceOrientation = DeviceOrientation.LandscapeLeft;
		}
	}
}
