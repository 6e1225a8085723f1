/*
 * Collects log lines in one static string, prefixing errors and warnings; Draw shows the whole
 * text in a GUI text area.
 */
using UnityEngine;

public class WDebug : MonoBehaviour {
	static string g_Debug_Msg = string.Empty;

	public static void Log(string msg)
	{
		g_Debug_Msg += msg + "\n";
	}
	public static void LogError(string msg)
	{
		g_Debug_Msg += "<ERR>" + msg + "\n";
	}
	public static void LogWarning(string msg)
	{
		g_Debug_Msg += "<WARNING>" + msg + "\n";
	}

	public static void Draw()
	{
		GUILayout.TextArea( g_Debug_Msg );
	}

}
