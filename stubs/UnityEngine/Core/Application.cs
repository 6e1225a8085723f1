// Stand-in for the Unity engine's Application and SystemLanguage (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English, Japanese }

	//! @brief	Scene loading and paths; the host sets the paths and the language.
	public static class Application
	{
		static string s_Persistent, s_Cache;

		//! @brief	Loads the scene at the end of this frame (Engine.Scenes builds it).
		public static void LoadLevel(string name) { Engine.s_PendingLevel = name; }
		public static string loadedLevelName { get { return Engine.CurrentScene; } }

		//! @brief	Folders exist once asked for, as on a device.
		public static string persistentDataPath { get { Directory.CreateDirectory(s_Persistent); return s_Persistent; } set { s_Persistent = value; } }
		public static string temporaryCachePath { get { Directory.CreateDirectory(s_Cache); return s_Cache; } set { s_Cache = value; } }
		public static SystemLanguage systemLanguage { get; set; }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		static Application() { Reset(); }
		internal static void Reset()
		{
			string root = Path.Combine(Path.GetTempPath(), "unity-standin");
			s_Persistent = Path.Combine(root, "files");
			s_Cache = Path.Combine(root, "cache");
			systemLanguage = SystemLanguage.English;
		}
	}
}
