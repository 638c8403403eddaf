/*
 * Opens the settings menu and checks that its buttons change UserPrefs, PlayerPrefs, the game's
 * audio and state, print analytics and switch sprite names. Controls and Quality read the three
 * sprites of each group in a fixed order, so one array shows the whole group at once.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	private LevelSettingsMenuEventListner menu;

	public SettingsTests()
	{
		Play.Reset();
		menu = Scenes.Settings();
		Engine.Frame(0.25f);
	}

	/// <summary>
	/// The order is steer, tilt, touch, and a -p suffix marks the chosen mode.
	/// </summary>
	private string[] Controls()
	{
		return new[] { Program.Sprite(menu.steerControl), Program.Sprite(menu.tiltControl), Program.Sprite(menu.touchControl) };
	}

	/// <summary>
	/// The order is high, medium, low, each sprite name ending in -on or -off.
	/// </summary>
	private string[] Quality()
	{
		return new[] { Program.Sprite(menu.high), Program.Sprite(menu.med), Program.Sprite(menu.low) };
	}

	[Fact]
	public void OpeningShowsTheSavedChoices()
	{
		// The saved choices are set before the menu is rebuilt, because it reads them on opening.
		UserPrefs.isSound = UserPrefs.isMusic = false;
		UserPrefs.accelerometerFactor = 1;
		UserPrefs.resolution = 2;
		UserPrefs.totalCoins = 30;
		menu = Scenes.Settings();
		Engine.Frame(0.25f);
		Assert.Equal("Sound off", Program.Sprite(menu.soundBtn));
		Assert.Equal("Music off", Program.Sprite(menu.musicBtn));
		// The muted sound and music are applied to the game's click sound and music as the menu
		// opens.
		Assert.True(Play.Game.clickSound.mute && Play.Game.Music.mute);
		Assert.Equal(new[] { "steering", "tilt-p", "touch" }, Controls());
		Assert.Equal(new[] { "high-off", "medium-off", "low-on" }, Quality());
		Assert.Equal("30", menu.coinsLabel.text);
	}

	[Fact]
	public void ControlModeButtonsSetTheModeLogAndHighlight()
	{
		// The modes map to accelerometerFactor as touch 2, tilt 1 and steer 0.
		Assert.Contains("SettingsMenu:Controls:Touch", Play.Log(menu.ChangeControlToTouch));
		Assert.Equal(2, UserPrefs.accelerometerFactor);
		Assert.Equal(new[] { "steering", "tilt", "touch-p" }, Controls());
		Assert.Contains("SettingsMenu:Controls:Tilt", Play.Log(menu.ChangeControlToTilt));
		Assert.Equal(1, UserPrefs.accelerometerFactor);
		Assert.Equal(new[] { "steering", "tilt-p", "touch" }, Controls());
		Assert.Contains("SettingsMenu:Controls:Steer", Play.Log(menu.ChangeControlToSteer));
		Assert.Equal(0, UserPrefs.accelerometerFactor);
		Assert.Equal(new[] { "steering-p", "tilt", "touch" }, Controls());
	}

	[Fact]
	public void SoundAndMusicTogglesMuteShowAndSave()
	{
		// The first toggle mutes, enables the button's UIPlaySound and stores 0; the second toggle
		// undoes all three and stores 1.
		menu.ToggleSound();
		Assert.True(Play.Game.clickSound.mute && menu.soundBtn.GetComponent<UIPlaySound>().enabled);
		Assert.Equal("Sound off", Program.Sprite(menu.soundBtn));
		Assert.Equal(0, PlayerPrefs.GetInt("isSound", 1));
		menu.ToggleMusic();
		Assert.True(Play.Game.Music.mute && menu.musicBtn.GetComponent<UIPlaySound>().enabled);
		Assert.Equal("Music off", Program.Sprite(menu.musicBtn));
		Assert.Equal(0, PlayerPrefs.GetInt("isMusic", 1));
		menu.ToggleSound();
		menu.ToggleMusic();
		Assert.False(Play.Game.clickSound.mute || Play.Game.Music.mute || menu.soundBtn.GetComponent<UIPlaySound>().enabled || menu.musicBtn.GetComponent<UIPlaySound>().enabled);
		Assert.Equal(new[] { "Sound on", "Music on" }, new[] { Program.Sprite(menu.soundBtn), Program.Sprite(menu.musicBtn) });
		// Both keys are read with a default of 0 and combined with &, so this passes only if both
		// were stored as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isSound", 0) & PlayerPrefs.GetInt("isMusic", 0));
	}

	[Fact]
	public void QualityButtonsSetTheQualityLogAndSwitchSprites()
	{
		// Quality maps to resolution as high 0, medium 1 and low 2.
		Assert.Contains("SettingsMenu:Graphics:Med", Play.Log(menu.ChangeRestoMed));
		Assert.Equal(1, UserPrefs.resolution);
		Assert.Equal(new[] { "high-off", "medium-on", "low-off" }, Quality());
		Assert.Contains("SettingsMenu:Graphics:Low", Play.Log(menu.ChangeRestoLow));
		Assert.Equal(2, UserPrefs.resolution);
		Assert.Equal(new[] { "high-off", "medium-off", "low-on" }, Quality());
		Assert.Contains("SettingsMenu:Graphics:High", Play.Log(menu.ChangeRestoHigh));
		Assert.Equal(0, UserPrefs.resolution);
		Assert.Equal(new[] { "hign-on", "medium-off", "low-off" }, Quality());
	}

	[Fact]
	public void ShopBackAndPrivacyPolicy()
	{
		menu.ShowShopMenu();
		Assert.Equal(GameManager.GameState.STORE, Play.Game.GetCurrentGameState());
		menu.HideMenu();
		Assert.Equal(GameManager.GameState.MAINMENU, Play.Game.GetCurrentGameState());
		// The privacy policy call prints the policy's address.
		Assert.Contains("https://privacy-policy.example/document/pub", Play.Log(menu.OpenPrivacyPolicy));
	}
}
