// Plain stand-ins (not the real services) for the ad manager, the Chartboost SDK, Google Analytics
// and the native share plug-in: each prints one line of what the player would see.
using System;

public enum eAdsLoop { MAINMENU, GAMEOVER }

public class AdvertisementManager
{
	public static readonly AdvertisementManager Instance = new AdvertisementManager();
	public bool firstSessionPlayed;

	public void ShowAd(eAdsLoop loop) => Console.WriteLine("ad: interstitial " + loop);

	public void ShowBannerAd() => Console.WriteLine("ad: banner shown");

	public void HideBannerAd() => Console.WriteLine("ad: banner hidden");
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString() => "Default";
	}

	public static class Chartboost
	{
		/// <summary>The stand-in always has its page ready.</summary>
		public static bool hasMoreApps(CBLocation location) => true;

		public static void showMoreApps(CBLocation location) => Console.WriteLine("ad: more apps (" + location + ")");
	}
}

public static class GoogleAnalytics
{
	public static void LogScreenView(string name) => Console.WriteLine("analytics: screen " + name);

	public static void LogEvent(string category, string action, string label, long value) =>
		Console.WriteLine("analytics: event " + category + " " + action + " " + label + " " + value);
}

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare();

	/// <summary>Stands for the device's share sheet.</summary>
	public void ShareScreenshotWithText(string text) => Console.WriteLine("share: screenshot with \"" + text + "\"");
}
