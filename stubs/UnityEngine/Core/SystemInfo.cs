// Stand-in for the Unity engine's SystemInfo (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		//! @brief	Settable by the host; a fixed stand-in id by default.
		public static string deviceUniqueIdentifier { get; set; }

		static SystemInfo() { Reset(); }
		internal static void Reset() { deviceUniqueIdentifier = "0123456789abcdef0123456789abcdef"; }
	}
}
