// Stand-in for the phone's native message dialog plug-in (AndroidMesWindow): written from the game's calls.
// SetMesSelect/SetMessage open the dialog; CheckMessageEnd is 0 while it is open and then the button the host chose
// with Answer: 1 the first (OK / yes), 2 the second (cancel).
using UnityEngine;

public class AndroidMesWindow : MonoBehaviour
{
	public static bool IsOpen { get; private set; }
	public static string Title { get; private set; }
	public static string Message { get; private set; }
	public static string[] Buttons { get; private set; } = new string[0];
	private static int s_Result;

	public static void SetMesSelect(string title, string message, string yes, string no) { Open(title, message, yes, no); }
	public static void SetMessage(string title, string message) { Open(title, message, "OK"); }
	public static int CheckMessageEnd() { return IsOpen ? 0 : s_Result; }

	//! @brief	host: press button 1.. of the open dialog; false when no dialog is open or there is no such button
	public static bool Answer(int button)
	{
		if (!IsOpen || button < 1 || button > Buttons.Length) return false;
		s_Result = button;
		IsOpen = false;
		return true;
	}

	public static string Describe()
	{
		return IsOpen ? "dialog \"" + Title + "\" \"" + Message.Replace("\n", "\\n") + "\" [" + string.Join("|", Buttons) + "]" : "no dialog";
	}

	private static void Open(string title, string message, params string[] buttons)
	{
		Title = title; Message = message; Buttons = buttons;
		s_Result = 0;
		IsOpen = true;
		Debug.Log("Dialog: " + Describe());
	}

	internal static void Reset() { IsOpen = false; Title = Message = null; Buttons = new string[0]; s_Result = 0; }
}
