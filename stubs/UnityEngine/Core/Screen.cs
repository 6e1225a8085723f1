// Stand-in for the Unity engine's Screen (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	//! @brief	Screen size in pixels: 1136 x 640 unless the host sets another.
	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }

		static Screen() { Reset(); }
		internal static void Reset() { width = 1136; height = 640; }
	}
}
