/*
 * Drives the game's three screens in turn (settings, level selection, a level), calling their
 * handlers and printing what each screen shows after each step. Each Scenes call destroys every
 * object left by the screen before. UserPrefs statics, the saved values and Time.time carry over
 * from one screen to the next. UserPrefs values are set before a scene's first Engine.Frame, the
 * frame that runs Start on the new components.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the settings, level selection and level scenes, runs their
/// frames, sends the taps that NGUI would send and prints what each screen shows after each step.
/// </summary>
public static class Program
{
	/// <summary>
	/// The order matters because RunLevel opens whatever level UserPrefs.currentLevel holds once
	/// the earlier screens have run.
	/// </summary>
	public static void Main()
	{
		RunSettings();
		RunLevelSelection();
		RunLevel();
	}

	private static void RunSettings()
	{
		Console.WriteLine("== Settings");
		// A saved game with 120 coins.
		UserPrefs.totalCoins = 120;
		var menu = Scenes.Settings();
		// Engine.Frame runs Start once on each enabled MonoBehaviour before its first Update, so
		// GameManager only takes its mutes from UserPrefs after this frame.
		Engine.Frame(0.25f);
		Show(menu, "opened");
		menu.ChangeControlToTilt();
		Show(menu, "tilt");
		menu.ChangeControlToSteer();
		Show(menu, "steer");
		menu.ChangeControlToTouch();
		Show(menu, "touch");
		menu.ToggleSound();
		Show(menu, "sound muted");
		menu.ToggleMusic();
		Show(menu, "music muted");
		menu.ToggleSound();
		menu.ToggleMusic();
		Show(menu, "sound and music back on");
		menu.ChangeRestoLow();
		Show(menu, "low quality");
		menu.ChangeRestoMed();
		Show(menu, "medium quality");
		menu.ChangeRestoHigh();
		Show(menu, "high quality");
		menu.ShowShopMenu();
		Console.WriteLine("  shop: " + State());
		menu.HideMenu();
		Console.WriteLine("  back: " + State());
		menu.OpenPrivacyPolicy();
	}

	private static void RunLevelSelection()
	{
		Console.WriteLine("== Level selection");
		// A saved game: levels 1 to 9 unlocked, stars won in 1 to 8, level 9 played last.
		UserPrefs.unlockLevelsArrays[0] = 9;
		new[] { 3, 2, 1, 0, 3, 3, 2, 1 }.CopyTo(UserPrefs.starsAgainstLevel, 0);
		UserPrefs.lastPlayedLevel[0] = 9;
		var menu = Scenes.LevelSelection();
		Engine.Frame(0.25f);
		Show(menu, "opened");
		menu.RightPanel();
		Engine.Frame(0.25f);
		Show(menu, "right");
		menu.LeftPanel();
		Show(menu, "left");
		// GameObject.Find sees only objects active in the hierarchy, so the button's page must be
		// active. Level 10 sits on Page2, which holds levels 9 to 16.
		Tap("10");
		Tap("11");
		menu.Shop();
		Console.WriteLine("  shop: " + State());
		menu.UnlockAllLevels();
		Console.WriteLine("  unlock all: " + State());
		menu.FreeCoins();
		Console.WriteLine("  free coins: " + State());
		menu.Back();
		Console.WriteLine("  back: menu " + Menu());
		// The main menu's play button.
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		menu.LeftPanel();
		Engine.Frame(0.25f);
		Show(menu, "play, left");
		Tap("1");
	}

	private static void RunLevel()
	{
		Console.WriteLine("== Level " + UserPrefs.currentLevel);
		var hud = Scenes.Level();
		var body = hud.target.body.gameObject;
		Engine.Frame(0.25f);
		Show(hud, "started");
		// Start ran in the first frame. Run(1) is four 0.25 s steps, and Run(6.75f) is 27 more, so
		// 1 + 6.75 = 7.75 s of steps follow Start.
		Scenes.Run(1);
		Show(hud, "1 s later");
		Scenes.Run(6.75f);
		Show(hud, "7.75 s from the start");
		hud.onPressAccelerateForward();
		Scenes.Run(2);
		Show(hud, "throttle held 2 s");
		hud.onReleaseAccelerateForward();
		hud.onPressTurnLeft();
		Scenes.Run(1);
		Show(hud, "left held 1 s");
		hud.onReleaseTurnLeft();
		hud.Show_Tutorial_2();
		Scenes.Run(1);
		Show(hud, "tutorial 2, 1 s");
		hud.onPressBrake();
		Show(hud, "brake");
		hud.onReleaseBrake();
		hud.Show_Tutorial_3();
		Show(hud, "tutorial 3");
		hud.onPressTurnRight();
		Show(hud, "right");
		hud.onReleaseTurnRight();
		hud.Show_Tutorial_4();
		Show(hud, "tutorial 4");
		// The position setter subtracts the parent's position. Bike stays at the origin, so Body's
		// localPosition becomes (40, 3, 0).
		hud.target.body.transform.position = new Vector3(40, 3, 0);
		hud.onPressRespawn(true);
		Show(hud, "moved to (40, 3, 0), respawn");
		hud.Show_Tutorial_5();
		hud.HideTutorial();
		Show(hud, "tutorial 5, hidden");
		hud.OnClickNextTutorial();
		hud.OnClickNextTutorial();
		Show(hud, "tutorial labels paged");
		hud.OnClickNextTutorial();
		Show(hud, "tutorial closed");
		// Per UserPrefs, 1 selects tilt. Both values are set before the frame so that any Update
		// in it reads them.
		UserPrefs.accelerometerFactor = 1;
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Engine.Frame(0.25f);
		Show(hud, "tilt mode, tilted 0.3");
		// SendMessage calls OnTriggerEnter on every component of Body that has it. BodyTrigger
		// counts a crash for the collider tagged "Ground".
		body.SendMessage("OnTriggerEnter", GameObject.Find("Ground").GetComponent<Collider>());
		hud.onPressJump();
		Engine.Frame(0.25f);
		Show(hud, "crash, jump");
		// BodyTrigger sets its static finish flag here.
		body.SendMessage("OnTriggerEnter", GameObject.Find("Finish").GetComponent<Collider>());
		Scenes.Run(2);
		hud.onPressAccelerateForward();
		Show(hud, "finished, 2 s, throttle");
		hud.onClickPauseButton();
		Show(hud, "pause");
		// Destroy sends OnDestroy to the HUD's children first, then to the HUD itself. The
		// SoundManager object survives, so Music below still finds it.
		UnityEngine.Object.Destroy(hud.gameObject);
		Console.WriteLine("  left the level: music volume " + SingeltonBase<GameManager>.Instance.Music.volume);
	}

	private static void Tap(string level)
	{
		GameObject.Find(level).SendMessage("OnClick");
		Console.WriteLine("  tap level {0}: {1}, current level {2}, menu {3}", level, State(), UserPrefs.currentLevel, Menu());
	}

	private static string State()
	{
		// With no active GameManager, Instance adds a fresh one, whose state starts at MAINMENU.
		return SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString();
	}

	/// <summary>
	/// The name of the menu that MenuManager shows.
	/// </summary>
	public static string Menu()
	{
		var menus = SingeltonBase<MenuManager>.Instance;
		return menus.menus[menus.currentMenu].name;
	}

	/// <summary>
	/// The sprite of a button, which NGUI keeps on a child.
	/// </summary>
	public static string Sprite(GameObject button)
	{
		// Looks on the button first, then depth first through its children. Scenes.Button puts the
		// UISprite on a child named after the button with "Sprite" appended.
		return button.GetComponentInChildren<UISprite>().spriteName;
	}

	private static void Show(LevelSettingsMenuEventListner menu, string step)
	{
		var game = SingeltonBase<GameManager>.Instance;
		Console.WriteLine("  {0}: {1} (click muted {2}), {3} (music muted {4}), controls {5} {6} {7}, quality {8} {9} {10}, coins {11}",
			step, Sprite(menu.soundBtn), game.clickSound.mute, Sprite(menu.musicBtn), game.Music.mute,
			Sprite(menu.steerControl), Sprite(menu.tiltControl), Sprite(menu.touchControl), Sprite(menu.high), Sprite(menu.med), Sprite(menu.low), menu.coinsLabel.text);
	}

	private static void Show(LevelSelectionMenuManager menu, string step)
	{
		// Only buttons on active pages are found. Each button shows "locked" or one character per
		// star, for example "**-" when the first two stars use "Fill star".
		var levels = Enumerable.Range(1, 36).Select(n => GameObject.Find(n.ToString())).Where(b => b != null)
			.Select(b => b.GetComponent<LevelSelectionMenuListnerNew>())
			.Select(b => b.gameObject.name + (b.lockedSprite.activeSelf ? " locked" : " " + string.Concat(b.Stars.Select(s => s.GetComponent<UISprite>().spriteName == "Fill star" ? "*" : "-")))
				+ (b.SelectedSprite.activeSelf ? " selected" : ""));
		// Prints the first active panel's index plus one, so 0 means no page is active.
		Console.WriteLine("  {0}: page {1} [{2}], scroll x {3}, unlock all {4}, coins {5}",
			step, Array.FindIndex(menu.panels, p => p.activeSelf) + 1, string.Join(", ", levels), menu.dragPanel.transform.localPosition.x,
			menu.unlockAllBtn.activeSelf ? "shown" : "hidden", menu.coinsLabel.text);
	}

	private static void Show(HUDMenuEventListner hud, string step)
	{
		// A name is listed only when the object and all its parents are active.
		var shown = new[] { hud.btnFwdDrive, hud.btnRwdDrive, hud.leftSteerBtn, hud.rightSteerBtn, hud.respawnBtn, hud.panel1, hud.panel2, hud.panel3, hud.CloseTutorialButton }
			.Concat(hud.Tutorials).Concat(hud.instructions).Concat(hud.TutorialLabels.Select(l => l.gameObject)).Where(g => g.activeInHierarchy).Select(g => g.name);
		var bike = hud.target;
		Console.WriteLine("  {0}: timer \"{1}\", crashes {2}, steer {3:0.000}, start sound {4}, tween {5}, engine {6}, {7}, time x{8}; bike{9}{10}{11}{12} at {13} speed {14}; shown: {15}",
			step, hud.timerLabel.text, hud.totalCrashes.text, HUDMenuEventListner.steerPressedTime, hud.StartAudio.isPlaying ? "played" : "silent",
			hud.TR.enabled ? "on" : "off", bike.body.GetComponent<AudioSource>().isPlaying ? "on" : "off", State(), Time.timeScale,
			bike.pressAccelerate ? " throttle" : "", bike.pressBrake ? " brake" : "", bike.pressLeft ? " left" : "", bike.pressRight ? " right" : "",
			bike.body.transform.position, bike.body.velocity, string.Join(" ", shown));
	}
}
