// Stand-in for the Unity engine's Time (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	//! @brief	Frame clock driven by Engine.Step at the fixed step Engine.FixedStep.
	public static class Time
	{
		internal static double s_Time, s_Real;
		static int s_Frame;

		public static float timeScale { get; set; }
		public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
		public static float fixedDeltaTime { get { return Engine.FixedStep; } }
		public static float time { get { return (float)s_Time; } }
		//! @brief	Unscaled time: the sum of the fixed steps run so far.
		public static float realtimeSinceStartup { get { return (float)s_Real; } }
		public static int frameCount { get { return s_Frame; } }

		static Time() { Reset(); }
		internal static void Advance() { s_Time += deltaTime; s_Real += Engine.FixedStep; s_Frame++; }
		internal static void Reset() { s_Time = 0; s_Real = 0; s_Frame = 0; timeScale = 1f; }
	}
}
