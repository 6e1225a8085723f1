// Stand-in for the system-font text plug-in (SysFontText): written from the game's calls; it keeps its text and style.
using UnityEngine;

public class SysFontText : MonoBehaviour
{
	public string Text { get; set; }
	public int FontSize { get; set; }
	public bool IsBold { get; set; }
	public bool IsItalic { get; set; }
	public TextAlignment Alignment { get; set; }
	public TextAnchor Pivot { get; set; }
	public Color FontColor { get; set; } = Color.white;
}
