/*
 * Tests for the main menu and the level selection, run as typed host commands through the Play
 * base. Each test gets a fresh Host and captured console output, so Printed and Count only see
 * lines from that test. The assertions then read PlayerPrefs, which objects are active, the loaded
 * scene index and component state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1, the main menu, and scene 2, the level selection.</summary>
public class MenuTests : Play {
	[Fact]
	public void ProfileStoresTypedNameAndAgeAndShowsTheMenu() {
		Run("frames 1", "click ProfilePanel Event_button_Name_handle", "type Ann", "frames 1",
			"click ProfilePanel Event_button_Age_handle", "type 12", "frames 1", "click ProfilePanel Ok_Click");
		// The typed name shows in NameField, and the profile is saved in three keys: name, age and
		// a Player_data flag of 1.
		Assert.Equal("Ann", Of<Text>("NameField").text);
		Assert.Equal("Ann", PlayerPrefs.GetString("Player_name"));
		Assert.Equal(12, PlayerPrefs.GetInt("Player_age"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player_data"));
		Assert.False(Active("ProfilePanel"));
		Assert.True(Active("MainMenuPanel"));
	}

	[Theory]
	[InlineData("Ann", " ")]
	[InlineData(" ", "12")]
	public void ProfileWithABlankFieldStoresNothing(string name, string age) {
		// The values are quoted in the command, as the camera's name is, so a single space can be
		// typed as a field's whole text.
		Run("frames 1", "click ProfilePanel Event_button_Name_handle", $"type \"{name}\"", "frames 1",
			"click ProfilePanel Event_button_Age_handle", $"type \"{age}\"", "frames 1", "click ProfilePanel Ok_Click");
		Assert.Empty(PlayerPrefs.stored);
		Assert.True(Active("ProfilePanel"));
	}

	[Fact]
	public void MenuButtonsOpenStorePagesAndPlayOnlyWithTheExitDialogClosed() {
		// While ExitDialog is on, Playbutton and moreGames do nothing: scene 1 stays loaded and no
		// OpenURL line is printed.
		Run("frames 1", "on ExitDialog", $"click {Camera} Playbutton", $"click {Camera} moreGames", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("OpenURL", Printed);
		// ExitbuttonNo closes the dialog, so rateGame and moreGames each print an OpenURL line and
		// Playbutton loads scene 2.
		Run($"click {Camera} ExitbuttonNo", $"click {Camera} rateGame", $"click {Camera} moreGames", $"click {Camera} Playbutton", "frames 1");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Printed);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Printed);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ExitYesAndTheApplicationManagerQuit() {
		Run("frames 1", "on ExitDialog");
		Assert.False(host.Command($"click {Camera} ExitbuttonYes"));
		// The first quit makes Command return false, so the second path runs on a new host; both
		// print to the same captured console, giving a count of 2.
		Host again = new Host();
		again.Command("frames 1");
		Assert.False(again.Command("click ApplicationManager Quit"));
		Assert.Equal(2, Count("Application.Quit"));
	}

	[Fact]
	public void SoundSwitchMutesAndRestoresTheMusic() {
		// The first switch mutes the music and shows the soundOn sprite; the second brings back
		// 0.75 and soundOff.
		Run("frames 1", $"click {Camera} SoundSwitch");
		Assert.Equal(0, Of<AudioSource>("Main Camera").volume);
		Assert.Equal("soundOn", Of<Image>("SoundButton").sprite.name);
		Run($"click {Camera} SoundSwitch");
		Assert.Equal(0.75f, Of<AudioSource>("Main Camera").volume);
		Assert.Equal("soundOff", Of<Image>("SoundButton").sprite.name);
	}

	[Fact]
	public void SlidersSetOneChannelAndATapARandomOpaqueColour() {
		Run("frames 1", "click ColorBox SetRed 0.25", "click Lamp SetBlue 0.5");
		Assert.Equal(new Color(0.25f, 1, 1, 1), Of<Renderer>("ColorBox").material.color);
		Assert.Equal(new Color(1, 1, 0.5f, 1), Of<Light>("Lamp").color);
		// The tap picks a random colour but keeps alpha at 1.
		Run("tap ColorBox");
		Assert.NotEqual(0.25f, Of<Renderer>("ColorBox").material.color.r);
		Assert.Equal(1, Of<Renderer>("ColorBox").material.color.a);
	}

	[Fact]
	public void SceneryDriftsTurnsAndAnimates() {
		Run("frames 30");
		Assert.Equal(45, Object("Turntable").transform.rotation.eulerAngles.y, 2);
		Assert.Equal(20, Object("Windmill").transform.rotation.eulerAngles.y, 2);
		Assert.True(Of<Animation>("Flag").isPlaying);
		Assert.Equal(0.2f, Object("Background").transform.position.x, 3);
		// At 4 s the drift turns left: 121 frames right, then 29 left.
		Run("frames 120");
		// The net drift is 121 − 29 = 92 frames at 0.2 / 30 per frame, about 0.613.
		Assert.Equal(0.2f * 92 / 30, Object("Background").transform.position.x, 3);
		Assert.Contains(Of<SpriteRenderer>("Background").sprite, Of<CameraEffect>("Background").sprites);
	}

	[Fact]
	public void FirstRunUnlocksLevelOneOnly() {
		Run("frames 1", $"click {Camera} Playbutton", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(Active("Lock1"));
		Assert.True(Active("Lock2") && Active("Lock10"));
		// With levels at 1, index 1 is still locked, so scene 2 stays loaded and Loading stays
		// hidden.
		Run("click LevelSelection CheckLevelIslocked 1", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Active("Loading"));
		Run("click LevelSelection backButton", "frames 1", $"click {Camera} Playbutton", "frames 1", "click LevelSelection selectLevel");
		Assert.True(Active("Loading"));
		Run("frames 1");
		Assert.Equal(4, Application.loadedLevel);
		// Scene 1 was loaded twice, at start and again after backButton.
		Assert.Equal(2, Count("Scene 1 loaded"));
	}

	[Fact]
	public void LevelsBelowTheStoredCountArePlayable() {
		PlayerPrefs.SetInt("levels", 3);
		Run("frames 1", $"click {Camera} Playbutton", "frames 1");
		Assert.False(Active("Lock3"));
		Assert.True(Active("Lock4"));
		Run("click LevelSelection CheckLevelIslocked 2", "frames 1");
		// Index 2 is below the stored count of 3, so it loads scene 2 + 4 = 6.
		Assert.Equal(6, Application.loadedLevel);
	}
}
