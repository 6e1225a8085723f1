// Stand-in for the Unity engine's TextMesh, TextAnchor and TextAlignment (UnityEngine): plain replacements written from the
// game's calls; the text mesh keeps its text and layout for the host to print.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft }

	public enum TextAlignment { Left }

	public class TextMesh : Component
	{
		public string text;
		public TextAlignment alignment = TextAlignment.Left;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public Color color = Color.white;
	}
}
