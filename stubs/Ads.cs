// Stand-in for the ad networks' plug-ins (Unity Ads, Leadbolt, Chartboost, AdColony, AdMob). No
// network is reached: each load or show prints which network and id it is for.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static string gameId;

		/// <summary>
		/// Nothing is contacted: initialising only stores the id and prints, so IsReady is true at
		/// once and Show only prints, unlike the Unity Ads SDK, which downloads and plays videos.
		/// </summary>
		public static void Initialize(string appId, bool testMode) {
			gameId = appId;
			Console.WriteLine("Ad: Unity Ads initialised for " + appId + (testMode ? " in test mode" : ""));
		}

		/// <summary>Ready once initialised.</summary>
		public static bool IsReady() => gameId != null;
		public static void Show() { Console.WriteLine("Ad: Unity Ads video for " + gameId); }
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { System.Console.WriteLine("Ad: Chartboost interstitial cached"); }
		public static void showInterstitial(CBLocation location) { System.Console.WriteLine("Ad: Chartboost interstitial"); }
	}
}

/// <summary>Leadbolt.</summary>
public static class AdController {
	public const string TYPE_DISPLAY = "display", TYPE_AUDIO = "audio";
	static string section, type;

	public static void initAdWithSectionId(string sectionId, string adType) {
		section = sectionId;
		type = adType;
	}

	public static void loadAd() { System.Console.WriteLine("Ad: Leadbolt " + type + " ad " + section); }
	public static void loadAudioAd() { System.Console.WriteLine("Ad: Leadbolt " + type + " ad " + section); }
}

public static class AdColony {
	internal static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		zones = zoneIds;
		System.Console.WriteLine("Ad: AdColony configured for " + appId);
	}

	/// <summary>A configured zone has a video.</summary>
	public static bool IsVideoAvailable(string zoneId) => System.Array.IndexOf(zones, zoneId) >= 0;
	public static void ShowVideoAd(string zoneId) { System.Console.WriteLine("Ad: AdColony video in zone " + zoneId); }
}

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() => instance;
	public void LoadInterstitialAd(bool isHiddenAtStart) { System.Console.WriteLine("Ad: AdMob interstitial"); }
}
