// Stand-in for the Unity engine's GUILayout (UnityEngine): a plain replacement written from the game's calls.
// No layout is worked out: groups, areas and spaces only bracket the items, which GUI records in drawing order.
using System;

namespace UnityEngine
{
	//! Sizes are not kept: no layout is worked out.
	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void BeginArea(Rect screenRect) {}
		public static void EndArea() {}
		public static void BeginHorizontal(params GUILayoutOption[] options) {}
		public static void EndHorizontal() {}
		public static void BeginVertical(params GUILayoutOption[] options) {}
		public static void EndVertical() {}
		public static void FlexibleSpace() {}
		public static void Space(float pixels) {}

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press("Button", text); }
		public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Press("RepeatButton", text); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Add("Label", text, new Rect()); }
		public static string TextArea(string text, params GUILayoutOption[] options) { GUI.Add("TextArea", text, new Rect()); return text; }
	}
}
