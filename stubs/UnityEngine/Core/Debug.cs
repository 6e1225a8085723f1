// Stand-in for the Unity engine's Debug (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	//! @brief	Log lines go to Engine.LogSink.
	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Text(message)); }
		public static void LogError(object message) { Engine.Log("Error: " + Text(message)); }
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
