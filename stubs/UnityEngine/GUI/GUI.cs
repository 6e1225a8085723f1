// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI): a plain replacement written from the game's calls.
// Nothing is drawn: what the OnGUI calls draw in a frame is recorded in GUI.Items for the host to print, and a button
// answers true in the frame after the host pressed its label (GUI.PressLabel).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! One thing an OnGUI call drew this frame.
	public class GUIItem
	{
		public string kind;		// Label, Button, RepeatButton, TextArea, Texture
		public string text;		// label text, or the texture's name
		public Rect rect;		// the place given to GUI.*; zero for GUILayout items (no layout is worked out)
		public Color color;
		public override string ToString() { return kind + " \"" + text + "\"" + (rect.width > 0f ? " at " + rect : "") + (color.a < 1f ? " alpha " + color.a.ToString("0.00") : ""); }
	}

	public static class GUI
	{
		static readonly List<GUIItem> s_Items = new List<GUIItem>();
		static string s_Pending, s_Press;
		static int s_PendingIndex, s_PressIndex, s_PressSeen;

		public static Color color = Color.white;
		//! Set by the game; nothing is layered here.
		public static int depth;
		public static GUISkin skin = new GUISkin();

		//! What was drawn in the last frame, in drawing order.
		public static IList<GUIItem> Items { get { return s_Items.AsReadOnly(); } }

		//! Host: the index-th button (Button or RepeatButton) with this label answers true in the next frame.
		//! Returns whether such a button was drawn in the last frame.
		public static bool PressLabel(string label, int index = 0)
		{
			s_Pending = label;
			s_PendingIndex = index;
			int n = 0;
			foreach (GUIItem item in s_Items) if (item.text == label && item.kind.EndsWith("Button")) n++;
			return index < n;
		}

		//! Engine: called before the frame's OnGUI calls.
		internal static void BeginFrame()
		{
			s_Items.Clear();
			s_Press = s_Pending; s_PressIndex = s_PendingIndex; s_PressSeen = 0;
			s_Pending = null;
			color = Color.white;
			depth = 0;
		}

		internal static void Add(string kind, string text, Rect rect)
		{
			s_Items.Add(new GUIItem { kind = kind, text = text, rect = rect, color = color });
		}

		internal static bool Press(string kind, string text)
		{
			Add(kind, text, new Rect());
			return null != s_Press && text == s_Press && s_PressSeen++ == s_PressIndex;
		}

		public static void Label(Rect position, string text) { Add("Label", text, position); }

		public static void DrawTexture(Rect position, Texture image) { Add("Texture", null != image ? image.name : null, position); }
	}
}
