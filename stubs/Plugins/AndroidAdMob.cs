// Stand-in for the AdMob banner plug-in for Android (AndroidAdMob): written from the game's calls.
// With no network no ad is ever received: once created, the banner reports a failed load.
using UnityEngine;

public class AndroidAdMob : MonoBehaviour
{
	public const int TOP = 1, BOTTOM = 2, LEFT = 4, RIGHT = 8, CENTER = 16;

	private static bool s_Created;

	public static void Create(int position, int size, string publisherId) { s_Created = true; }
	public static void Visible() {}
	public static void InVisible() {}
	//! @brief	1 when an ad arrived
	public static int Recieve() { return 0; }
	//! @brief	0 while loading, else the load failed
	public static int Failed() { return s_Created ? 1 : 0; }

	internal static void Reset() { s_Created = false; }
}
