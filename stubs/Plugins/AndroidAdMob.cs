// Stand-in for the AdMob banner plug-in for Android (AndroidAdMob): written from the game's calls.
// With no network no ad is ever received: once created, the banner reports a failed load.
using UnityEngine;

public class AndroidAdMob : MonoBehaviour
{
	public const int TOP = 1, BOTTOM = 2, LEFT = 4, RIGHT = 8, CENTER = 16;

	public static bool IsCreated { get; private set; }
	public static bool IsVisible { get; private set; }
	public static int Position { get; private set; }
	public static int Size { get; private set; }

	public static void Create(int position, int size, string publisherId) { IsCreated = true; Position = position; Size = size; }
	public static void Visible() { IsVisible = IsCreated; }
	public static void InVisible() { IsVisible = false; }
	//! @brief	1 when an ad arrived
	public static int Recieve() { return 0; }
	//! @brief	0 while loading, else the load failed
	public static int Failed() { return IsCreated ? 1 : 0; }

	internal static void Reset() { IsCreated = IsVisible = false; Position = Size = 0; }
}
