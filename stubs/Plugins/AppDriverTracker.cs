// Stand-in for the AppDriver reward SDK (AppDriverTracker, namespace AppDriver.Android): written from the game's calls.
// Opening the offer wall only marks it open; points earned there reach the game through the reward server
// (AdServer.SetPoints), which the game asks by WWW.
using UnityEngine;

public static class AppDriverTracker
{
	public const int MODE_PROMOTION = 1, MODE_GYRO = 2;

	public static void setup(int siteId, string siteKey, AndroidJavaObject option) {}

	public static void openOfferWall(int mediaId, string identifier) { AppDriver.Android.OfferWall.Open(identifier); }
}

namespace AppDriver.Android
{
	//! @brief	the AppDriver offer wall's screen
	public static class OfferWall
	{
		public static bool IsOpen { get; private set; }

		internal static void Open(string identifier) { IsOpen = true; Debug.Log("AppDriver: offer wall open for " + identifier); }
		//! @brief	host: the user closes the offer wall
		public static void Close() { IsOpen = false; }

		internal static void Reset() { IsOpen = false; }
	}
}
