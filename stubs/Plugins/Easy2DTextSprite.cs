// Stand-in for the Easy2D sprite/button plug-in's bitmap-font text (Easy2DTextSprite): written from the game's calls.
// The game swaps it for system-font text (SysFontText, FontSize 32) and scales the object by BASE_FONT_SCALE.
using UnityEngine;

public class Easy2DTextSprite : MonoBehaviour
{
	//! @brief	object scale for system-font text: a 32-point text comes out one unit tall
	public const float BASE_FONT_SCALE = 1f / 32f;
}
