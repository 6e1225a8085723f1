// Not a stand-in itself: one call for the host and tests that puts every plug-in stand-in of this assembly back to its
// start (no dialog, store unpaid, no reward points, ad state cleared). WWW.HostMap (the engine's) is left as it is.
public static class PluginStandIns
{
	public static void Reset()
	{
		AndroidMesWindow.Reset();
		AppStore.Reset();
		TapjoyPlugin.Reset();
		AndroidAdMob.Reset();
		AppDriver.Android.OfferWall.Reset();
		AdServer.Reset();
	}
}
