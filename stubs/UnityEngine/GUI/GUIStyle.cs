// Stand-in for the Unity engine's GUIStyle and GUISkin (UnityEngine): plain replacements written from the game's calls.
namespace UnityEngine
{
	public class GUIStyle
	{
		public TextAnchor alignment = TextAnchor.UpperLeft;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}
}
