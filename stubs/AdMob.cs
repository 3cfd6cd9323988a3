// Stand-in for the AdMob Android ad plugin, which runs only on a device. It shows no ads and uses no
// network: it writes each call to standard output, and an interstitial is ready from its request
// until it is shown.
using System;

public enum AdMobAndroidAd
{
	smartBanner
}

public enum AdMobAdPlacement
{
	TopCenter
}

public static class AdMobAndroid
{
	private static bool _interstitialReady;

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("AdMob: " + type + " banner created at " + placement + " (" + adUnitId + ")");
	}

	public static void requestInterstital(string adUnitId)
	{
		_interstitialReady = true;
		Console.WriteLine("AdMob: interstitial requested (" + adUnitId + ")");
	}

	public static bool isInterstitalReady()
	{
		return _interstitialReady;
	}

	public static void displayInterstital()
	{
		if (!_interstitialReady)
			return;
		_interstitialReady = false;
		Console.WriteLine("AdMob: interstitial shown");
	}
}
