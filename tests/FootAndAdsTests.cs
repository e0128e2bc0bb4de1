/*
 * Checks Max on foot and the ad calls by driving scenes through Run and reading positions, clips,
 * PlayerPrefs and the printed log, where ads show as lines starting with "Ad:" and are counted
 * with Count.
 */
using UnityEngine;
using Xunit;

/// <summary>Max on foot, and the ads that the menu, the level selection and the levels show.</summary>
public class FootAndAdsTests : Play {
	[Fact]
	public void JoystickWalksRunsAndTurnsMax() {
		ToLevel();
		// Holding the stick at (100, 190) for one second carries Max to Z 3.5 running; pulling it
		// to (100, 10) for another second brings him back to 2.
		Run("mouse 100 190 down", "frames 30");
		Assert.Equal(3.5f, Object("Max").transform.position.z, 2);
		Assert.Equal("run", Of<Animation>("Max").clip);
		Run("mouse 100 10 drag", "frames 30");
		Assert.Equal(2, Object("Max").transform.position.z, 2);
		Run("mouse 190 100 drag", "frames 90");
		Assert.Equal(90, Object("Max").transform.rotation.eulerAngles.y, 2);
		Run("mouse 190 100 up", "frames 1");
		Assert.Equal(Vector2.zero, Of<Joystick>("Joystick").position);
	}

	[Fact]
	public void PunchKillsTheCitizenInFrontAndPaysAfterTheCoins() {
		ToLevel();
		Run("click Max punching", "frames 20");
		Assert.True(Active("citizen1"));
		// Moved to (0, 1, 0.6), citizen1 stands in front of Max, and the punch replaces it with a
		// dead copy at the same spot.
		Run("move citizen1 0 1 0.6", "click Max punching", "frames 1");
		Assert.False(Active("citizen1"));
		Assert.True(Active("citizen1Dead(Clone)") && Active("Cash"));
		Assert.Equal(Object("citizen1").transform.position, Object("citizen1Dead(Clone)").transform.position);
		Assert.Contains("Sound DeathSound", Printed);
		// The 500 points arrive exactly 30 frames, one second, after the punch.
		Run("frames 29");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Run("frames 1");
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		Assert.False(Active("Cash"));
	}

	[Fact]
	public void PunchWithNobodyInFrontHitsNothing() {
		ToLevel();
		// Max is first turned for 180 frames, so citizen1 is no longer in front.
		Run("mouse 190 100 down", "frames 180", "mouse 190 100 up", "click Max punching", "frames 20");
		Assert.True(Active("citizen1"));
		Assert.DoesNotContain("DeathSound", Printed);
	}

	[Fact]
	public void AndroidMenuLevelsAndGameOversShowTheirAds() {
		Run("platform Android", "frames 1");
		Assert.Contains("Ad: Unity Ads initialised", Printed);
		Assert.Contains("Ad: AdColony configured", Printed);
		Assert.Contains("Ad: Chartboost interstitial cached", Printed);
		Assert.Equal(1, Count("Ad: Unity Ads video for YOUR_UNITY_ADS_GAME_ID"));
		ToLevel();
		Assert.Contains("Ad: Leadbolt display ad YOUR_LEADBOLT_ALERT_SECTION_ID", Printed);
		Assert.Contains("Ad: Leadbolt audio ad YOUR_LEADBOLT_AUDIO_SECTION_ID", Printed);
		// A restart after game over shows one interstitial from each of two networks; leaving for
		// the menu adds a second video and a zone video.
		Run($"click {Camera} GameOverMessage 3", $"click {Camera} RestartGame");
		Assert.Equal(1, Count("Ad: Chartboost interstitial"));
		Assert.Equal(1, Count("Ad: Leadbolt display ad YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID"));
		Run("frames 1", $"click {Camera} GameOverMessage 3", $"click {Camera} MainMenuButton", "frames 1");
		Assert.Equal(2, Count("Ad: Unity Ads video for YOUR_UNITY_ADS_GAME_ID"));
		Assert.Equal(1, Count("Ad: AdColony video in zone YOUR_ADCOLONY_ZONE_ID"));
	}

	[Fact]
	public void ToggleAdsAlternatesBySceneParityAndResetClearsBoth() {
		Run("platform Android");
		ToLevel();
		// Two toggles give one AdMob interstitial; after ResetToggles the next toggle shows
		// another.
		Run("call AdsTest Toggle_ads", "call AdsTest Toggle_ads");
		Assert.Equal(1, Count("Ad: AdMob interstitial"));
		Run("call AdsTest ResetToggles", "call AdsTest Toggle_ads");
		Assert.Equal(2, Count("Ad: AdMob interstitial"));
		Run($"click {Camera} NextButton", "frames 1", "call AdsTest Toggle_ads");
		Assert.Equal(1, PlayerPrefs.GetInt("togle_Leatbolt"));
		Assert.Equal(0, PlayerPrefs.GetInt("togle_Admob"));
		Assert.Contains("Log: LeatBolt Called", Printed);
	}
}
