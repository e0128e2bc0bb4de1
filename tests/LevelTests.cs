/*
 * Plays a level from its objective screen to its end. Each test loads a level with ToLevel, runs
 * frames and the camera controller's buttons through Run, and asserts on time scale, dialogs,
 * texts, PlayerPrefs and printed sounds. At 30 frames a second, 4500 frames make the 150-second
 * limit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level's course: its start, the time limit, pausing, winning and crashing.</summary>
public class LevelTests : Play {
	[Fact]
	public void LevelStartsFrozenAndTypesItsObjectiveThenOkLetsTimeRun() {
		ToLevel(0, ok: false);
		Run("frames 30");
		Assert.Equal(0, Time.timeScale);
		// Ten characters after 30 frames is one every three frames, so the 55-character sentence
		// is complete by frame 165, before the check at 195.
		Assert.Equal("The City H", Of<Text>("ObjectiveText").text);
		Run("frames 165");
		Assert.Equal("The City Heights, Western Town is on fire, please help.", Of<Text>("ObjectiveText").text);
		Assert.False(Active("OK"));
		Run("frames 30");
		Assert.True(Active("OK"));
		Run($"click {Camera} hideObjective", "frames 1");
		Assert.False(Active("Objective"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.StartsWith("steering at"));
	}

	[Fact]
	public void TimeUpAfter150RunningSecondsShowsTheTimeUpDialog() {
		ToLevel();
		// 4490 frames are 149.7 s, short of the limit; 4500 frames are exactly 150 s, shown as "2
		// : 30".
		Run("frames 4490");
		Assert.False(Active("GameOverDialog"));
		Run("frames 10");
		Assert.True(GameController.IsGameOver);
		Assert.Equal("2 : 30", Of<Text>("TimeText").text);
		Assert.Equal("TIMES-UP", Of<Image>("GameOverImage").sprite.name);
		Assert.False(Active("Next"));
		Assert.Equal(1, Count("Sound fail"));
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndLeaves() {
		ToLevel();
		Run($"click {Camera} PauseGame");
		Assert.True(Active("PauseDialog") && GameController.IsGamePaused);
		Assert.Equal(0, Time.timeScale);
		Run($"click {Camera} ResumeGame");
		Assert.False(Active("PauseDialog"));
		Assert.Equal(1, Time.timeScale);
		Run($"click {Camera} RestartGame", "frames 1");
		// ToLevel() already loaded scene 4 once, so a restart makes two loads; Next then leads to
		// scene 5 and the menu to scene 1.
		Assert.Equal(2, Count("Scene 4 loaded"));
		Run($"click {Camera} NextButton", "frames 1");
		Assert.Equal(5, Application.loadedLevel);
		Run($"click {Camera} MainMenuButton", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NoPauseAfterGameOver() {
		ToLevel();
		Run($"click {Camera} GameOverMessage 3", $"click {Camera} PauseGame");
		Assert.False(Active("PauseDialog") || GameController.IsGamePaused);
	}

	[Fact]
	public void WinningShowsTimeDistanceAndScoreAndRaisesTheLevels() {
		ToLevel();
		// 89 + 1 frames are 3 s, shown as "0 : 3", and the van is moved once in between.
		Run("frames 89", "move van 20 0 30", "frames 1", $"click {Camera} GameOverMessage 1");
		Assert.Equal("0 : 3", Of<Text>("TimeText").text);
		Assert.Equal("0.01Km", Of<Text>("DistanceText").text);
		Assert.Equal("1000", Of<Text>("ScoreText").text);
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.True(Active("Next"));
		Assert.False(Active("van"));
		Assert.Contains("Sound mission_complete", Printed);
		Run($"click {Camera} NextButton", "frames 1", $"click {Camera} GameOverMessage 1");
		Assert.Equal(2000, PlayerPrefs.GetInt("Score"));
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void WinningTheLastLevelOffersNoNextAndAnEarlyOneLowersNothing() {
		// Winning level index 9 offers no Next and raises levels from 10 to 11; winning level 0
		// afterwards leaves it at 11.
		PlayerPrefs.SetInt("levels", 10);
		ToLevel(9);
		Run($"click {Camera} GameOverMessage 1");
		Assert.False(Active("Next"));
		Assert.Equal(11, PlayerPrefs.GetInt("levels"));
		Run($"click {Camera} MainMenuButton", "frames 1");
		ToLevel(0);
		Run($"click {Camera} GameOverMessage 1");
		Assert.Equal(11, PlayerPrefs.GetInt("levels"));
	}

	/// <summary>
	/// Each contact is sent twice, yet the fail sound must play once, and the stored score of 700
	/// is shown unchanged.
	/// </summary>
	[Theory]
	[InlineData("hit FireTruck ambulancebody StopSign")]
	[InlineData("hit FireTruck ambulancebody Ground")]
	[InlineData("hit FireTruck FireTruckBody Wall")]
	[InlineData("hit citizen2 citizen2 Chassis")]
	public void CrashEndsTheGameOnce(string contact) {
		PlayerPrefs.SetInt("Score", 700);
		ToLevel();
		Run(contact, contact);
		Assert.True(GameController.IsGameOver);
		Assert.Equal("car-crashed", Of<Image>("GameOverImage").sprite.name);
		Assert.Equal("700", Of<Text>("ScoreText").text);
		Assert.False(Active("Next"));
		Assert.Equal(1, Count("Sound fail"));
	}

	[Fact]
	public void ContactsOfOtherCollidersOrTagsAreNoCrash() {
		ToLevel();
		Run("hit FireTruck ambulancebody Wall", "hit FireTruck FireTruckBody StopSign", "hit citizen2 citizen2 Wall");
		Assert.False(GameController.IsGameOver);
	}

	[Fact]
	public void DrowningSinksTheObjectAndCrashesTwoSecondsLater() {
		ToLevel();
		Run("enter Water van");
		Assert.False(Of<SmoothFollow>("Main Camera").enabled);
		Assert.Equal(new Vector3(-20, -9, 50), Object("van").transform.position);
		// The crash comes between frames 55 and 61, about two seconds after the van enters the
		// water.
		Run("frames 55");
		Assert.False(GameController.IsGameOver);
		Run("frames 6");
		Assert.Equal("car-crashed", Of<Image>("GameOverImage").sprite.name);
	}

	[Fact]
	public void HornSoundsAndTheLightsSwitchTogglesTheLights() {
		ToLevel();
		// After one horn click and one switch, the button shows lightsOn while the directional
		// lights are off; a second switch swaps both back.
		Run($"click {Camera} horn", $"click {Camera} lightsSwitch");
		Assert.Contains("Sound hornSound", Printed);
		Assert.Equal("lightsOn", Of<Image>("LightButton").sprite.name);
		Assert.False(Active("DirectionalLights"));
		Run($"click {Camera} lightsSwitch");
		Assert.Equal("lightsOff", Of<Image>("LightButton").sprite.name);
		Assert.True(Active("DirectionalLights"));
	}
}
