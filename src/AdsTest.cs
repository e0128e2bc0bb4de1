/*
 * Static helpers hold the ad-network IDs and wrap the init, load and show calls of several ad
 * libraries, so game scripts can trigger an ad with one call. Toggle_ads alternates between an
 * AdMob interstitial and a Leadbolt interstitial on Android. The choice depends on whether the
 * loaded scene index is even or odd, and two PlayerPrefs flags record which network ran last. The
 * two IEnumerator methods only work when a MonoBehaviour runs them through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class AdsTest {

	public static string UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";
	public static string LeadboltIntertestialID = "YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID";
	public static string LeatboltAudioAd = "YOUR_LEADBOLT_AUDIO_SECTION_ID";
	public static string LeatboltAlertID = "YOUR_LEADBOLT_ALERT_SECTION_ID";

	public static string AppID = "YOUR_ADCOLONY_APP_ID";
	public static string Appversion = "1.1";
	public static string ZoneID = "YOUR_ADCOLONY_ZONE_ID";

	void Start () {
	
	}

	public static void ShowAlertAd()
	{
		// Alert and interstitial ads both use TYPE_DISPLAY and differ only in the section ID
		// passed.
		AdController.initAdWithSectionId(LeatboltAlertID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void InitializeChartboost()
	{
		// Caching ahead of time lets a later ShowChatboost call find an interstitial ready at the
		// same location.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void ShowChatboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void InitializeAdsColony()
	{
		AdColony.Configure(Appversion, AppID, new string[] { ZoneID });

	}

	public static void InitializeUnityAds(bool testmode) {
		Advertisement.Initialize(UnityAdsId, testmode);
	}

	public static void ResetToggles()
	{
		PlayerPrefs.SetInt("togle_Leatbolt", 0);
		PlayerPrefs.SetInt("togle_Admob", 0);

	}
	
	public static void Toggle_ads() {

		if(Application.platform == RuntimePlatform.Android ) {
			// Scene 4 (even) shows AdMob and scene 5 (odd) shows Leadbolt. Each branch sets its
			// own flag and clears the other, so levels of the same parity in a row show nothing
			// until the other network has run or ResetToggles clears both flags.
			if(Application.loadedLevel % 2 == 0) {
				if(PlayerPrefs.GetInt("togle_Admob") == 0) {
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("togle_Admob", 1);
					PlayerPrefs.SetInt("togle_Leatbolt", 0);
					Debug.Log("Admob Called");
				}
			}
			else {
				if(PlayerPrefs.GetInt("togle_Leatbolt") == 0) {
					AdsTest.ShowLeadboltIntertestial();
					PlayerPrefs.SetInt("togle_Leatbolt", 1);
					PlayerPrefs.SetInt("togle_Admob", 0);
					Debug.Log("LeatBolt Called");
				}
			}
			
		}

	}

	public static void ShowLeadboltIntertestial()
	{
		AdController.initAdWithSectionId(LeadboltIntertestialID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void ShowLeadboltAudioAD()
	{
		AdController.initAdWithSectionId(LeatboltAudioAd, AdController.TYPE_AUDIO);
		AdController.loadAudioAd();
	}

	public static IEnumerator displayunityads() {
		// Polls once per frame and has no timeout. A yield of null still resumes while
		// Time.timeScale is 0, so the ad appears even after the game freezes time.
		while(!Advertisement.IsReady()) {
			yield return null;
		}
		Advertisement.Show();
	}

	public static IEnumerator DisplayColonyAds() {
		// Uses the same wait-then-show pattern as displayunityads, but for the one configured
		// AdColony zone.
		while(!AdColony.IsVideoAvailable(ZoneID)){
			yield return null;
		}
		AdColony.ShowVideoAd(ZoneID);
	}
}
