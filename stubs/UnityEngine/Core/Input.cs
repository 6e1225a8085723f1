// Stand-in for the Unity engine's Input, Touch, TouchPhase, DeviceOrientation (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown = 0, LandscapeLeft = 3 }

	//! @brief	One finger on the screen (screen pixels, origin bottom left); the host fills it.
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	//! @brief	Touches as the host sets them; they stay until the host sets others.
	public static class Input
	{
		static Touch[] s_Touches;

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		//! @brief	The device lies in landscape.
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }

		//! @brief	Host: the touches of the coming frames.
		public static void SetTouches(params Touch[] touches) { s_Touches = touches; }

		static Input() { Reset(); }
		internal static void Reset() { s_Touches = new Touch[0]; }
	}
}
