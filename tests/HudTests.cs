/*
 * Drives a built level through its HUD listener and checks the intro sequence, the timer, the
 * steering modes, the drive, jump, respawn and pause buttons, and the tutorials. Each test starts
 * from Play.Reset and a level built in touch mode. Each timing threshold is pinned between two
 * time steps.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	private HUDMenuEventListner hud;

	public HudTests()
	{
		// Touch mode (2) must be set after Reset, which sets 0, and before the HUD is built,
		// because the first test expects the steer buttons to be shown already.
		Play.Reset();
		UserPrefs.accelerometerFactor = 2;
		hud = Scenes.Level();
	}

	private Motorcycle_Controller Bike
	{
		get { return hud.target; }
	}

	/// <summary>
	/// Sends the bike body a trigger entry with the collider of the object of this name, which
	/// reaches the ground or the finish without moving the bike.
	/// </summary>
	private void Touch(string tag)
	{
		Bike.body.gameObject.SendMessage("OnTriggerEnter", GameObject.Find(tag).GetComponent<Collider>());
	}

	[Fact]
	public void EnablingRegistersTheHudAndShowsSteerButtonsOnlyInTouchMode()
	{
		Assert.Same(hud, Play.Game.gameplayScript.HUD);
		Assert.True(hud.leftSteerBtn.activeSelf && hud.rightSteerBtn.activeSelf);
		UserPrefs.accelerometerFactor = 1;
		hud.gameObject.SetActive(false);
		Assert.False(hud.leftSteerBtn.activeSelf || hud.rightSteerBtn.activeSelf);
	}

	[Fact]
	public void LevelStartLogsHidesTheControlsAndRunsTheIntroInScaledTime()
	{
		Assert.Contains("progression Start LevelStart Episode1 Level2", Play.Log(() => Engine.Frame(0.25f)));
		Assert.Equal(0.5f, Play.Game.Music.volume);
		Assert.False(hud.respawnBtn.activeSelf || hud.btnFwdDrive.activeSelf || hud.leftSteerBtn.activeSelf || hud.panel1.activeSelf);
		// Start audio begins between 3.25 and 3.5 seconds of run time, and TR is enabled a quarter
		// second later.
		Scenes.Run(3.25f);
		Assert.False(hud.StartAudio.isPlaying);
		Scenes.Run(0.25f);
		Assert.True(hud.StartAudio.isPlaying);
		Assert.False(hud.TR.enabled);
		Scenes.Run(0.25f);
		Assert.True(hud.TR.enabled);
		// With timeScale at 0 this second must not count, so the controls still need 4 more
		// seconds: 3.75 is too few.
		Time.timeScale = 0;
		Scenes.Run(1);
		Time.timeScale = 1;
		Scenes.Run(3.75f);
		Assert.False(hud.btnFwdDrive.activeSelf);
		Scenes.Run(0.25f);
		Assert.True(hud.btnFwdDrive.activeSelf && hud.btnRwdDrive.activeSelf && hud.leftSteerBtn.activeSelf && hud.panel3.activeSelf);
		// Destroying the HUD puts the music back from 0.5 to full volume.
		Object.Destroy(hud.gameObject);
		Assert.Equal(1f, Play.Game.Music.volume);
	}

	[Fact]
	public void TimerRunsFromTheFirstPressInWholeSecondsUntilTheFinish()
	{
		Scenes.Run(1);
		Assert.Null(hud.timerLabel.text);
		hud.onPressBrake();
		// Worked example: 59.35 plus the quarter second is 59.6, shown as 0 : 59; 125.15 becomes
		// 125.4, which is 2 minutes and 5 seconds, with the seconds padded to two digits.
		hud.time = 59.35f;
		Scenes.Run(0.25f);
		Assert.Equal("0 : 59", hud.timerLabel.text);
		hud.time = 125.15f;
		Scenes.Run(0.25f);
		Assert.Equal("2 : 05", hud.timerLabel.text);
		// After the ground and the finish the label stays frozen, and the crash label reads 1.
		Touch("Ground");
		Touch("Finish");
		Scenes.Run(1);
		Assert.Equal("2 : 05", hud.timerLabel.text);
		Assert.Equal("1", hud.totalCrashes.text);
	}

	[Fact]
	public void SteeringValueFollowsTheControlMode()
	{
		Engine.Frame(0.25f);
		hud.onPressTurnLeft();
		// Touch mode moves the value at 0.1 per second: a second of left gives -0.1, and a quarter
		// second of right adds 0.025.
		Scenes.Run(1);
		Assert.Equal(-0.1f, HUDMenuEventListner.steerPressedTime, 4);
		hud.onReleaseTurnLeft();
		hud.onPressTurnRight();
		Engine.Frame(0.25f);
		Assert.Equal(-0.075f, HUDMenuEventListner.steerPressedTime, 4);
		UserPrefs.accelerometerFactor = 1;
		// In tilt mode an x reading of 0.3 gives 0.45, one and a half times as much, while -0.2
		// gives exactly 0.
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Engine.Frame(0.25f);
		Assert.Equal(0.45f, HUDMenuEventListner.steerPressedTime, 4);
		Input.acceleration = new Vector3(-0.2f, 0, 0);
		Engine.Frame(0.25f);
		Assert.Equal(0f, HUDMenuEventListner.steerPressedTime);
		UserPrefs.accelerometerFactor = 0;
		HUDMenuEventListner.steerPressedTime = 0.7f;
		Engine.Frame(0.25f);
		Assert.Equal(0.7f, HUDMenuEventListner.steerPressedTime);
	}

	[Fact]
	public void DriveButtonsSetTheBikeFlagsWhileHeldAndNotAfterTheFinish()
	{
		Engine.Frame(0.25f);
		hud.onPressAccelerateForward();
		hud.onPressBrake();
		hud.onPressTurnLeft();
		hud.onPressTurnRight();
		Assert.True(Bike.pressAccelerate && Bike.pressBrake && Bike.pressLeft && Bike.pressRight);
		hud.onReleaseAccelerateForward();
		hud.onReleaseBrake();
		hud.onReleaseTurnLeft();
		hud.onReleaseTurnRight();
		Assert.False(Bike.pressAccelerate || Bike.pressBrake || Bike.pressLeft || Bike.pressRight);
		// A completed level blocks acceleration, and touching the finish also blocks the brake and
		// left presses.
		Bike.isLvlComplete = true;
		hud.onPressAccelerateForward();
		Assert.False(Bike.pressAccelerate);
		Bike.isLvlComplete = false;
		Touch("Finish");
		hud.onPressAccelerateForward();
		hud.onPressBrake();
		hud.onPressTurnLeft();
		Assert.False(Bike.pressAccelerate || Bike.pressBrake || Bike.pressLeft);
	}

	[Fact]
	public void JumpLiftsRespawnReturnsAndPausePausesOnlyInGameplay()
	{
		Engine.Frame(0.25f);
		hud.onPressJump();
		Assert.True(Bike.body.velocity.y > 0);
		Bike.body.transform.position = new Vector3(40, 3, 0);
		hud.onPressRespawn(true);
		Assert.Equal(Vector3.zero, Bike.body.transform.position);
		Assert.Equal(Vector3.zero, Bike.body.velocity);

		var engine = Bike.body.GetComponent<AudioSource>();
		engine.Play();
		// Pause in gameplay stops the engine sound, freezes time and enters PAUSED, and respawn is
		// then ignored.
		hud.onClickPauseButton();
		Assert.False(engine.isPlaying);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameManager.GameState.PAUSED, Play.Game.GetCurrentGameState());
		Bike.body.transform.position = new Vector3(40, 3, 0);
		hud.onPressRespawn(true);
		Assert.Equal(40, Bike.body.transform.position.x);
		// From STORE the pause button changes nothing.
		Play.Game.ChangeState(GameManager.GameState.STORE);
		engine.Play();
		hud.onClickPauseButton();
		Assert.True(engine.isPlaying);
		Assert.Equal(GameManager.GameState.STORE, Play.Game.GetCurrentGameState());
		Play.Game.ChangeState(GameManager.GameState.GAMEPLAY);
		Touch("Finish");
		hud.onPressRespawn(true);
		Assert.Equal(40, Bike.body.transform.position.x);
	}

	[Fact]
	public void TutorialStepsShowFromLevelOneAndTheirButtonsCloseThem()
	{
		// Tutorials need level 1, so the HUD is rebuilt. The first one appears between 0.75 and 1
		// second of run time, with time still running.
		UserPrefs.currentLevel = 1;
		hud = Scenes.Level();
		Engine.Frame(0.25f);
		Scenes.Run(0.75f);
		Assert.False(hud.Tutorials[0].activeSelf);
		Scenes.Run(0.25f);
		Assert.True(hud.Tutorials[0].activeSelf);
		Assert.Equal(1, Time.timeScale);
		hud.onPressAccelerateForward();
		Assert.False(hud.Tutorials[0].activeSelf || HUDMenuEventListner.showingTutorial);

		// Later steps use instructions at index step minus one. Steps 2 and 6 stop time, and steps
		// 2 to 4 close on the press they introduce.
		hud.Show_Tutorial_2();
		Assert.True(hud.instructions[1].activeSelf && hud.btnRwdDrive.activeSelf && Time.timeScale == 0);
		hud.onPressBrake();
		Assert.False(hud.instructions[1].activeSelf);
		Assert.Equal(1, Time.timeScale);
		hud.Show_Tutorial_3();
		Assert.True(hud.instructions[2].activeSelf && hud.leftSteerBtn.activeSelf && hud.rightSteerBtn.activeSelf);
		hud.onPressTurnRight();
		Assert.False(hud.instructions[2].activeSelf);
		hud.Show_Tutorial_4();
		Assert.True(hud.respawnBtn.activeSelf && hud.instructions[3].activeSelf);
		hud.onPressRespawn(true);
		Assert.False(hud.instructions[3].activeSelf);
		hud.Show_Tutorial_6();
		Assert.True(hud.instructions[5].activeSelf && Time.timeScale == 0);
		hud.HideTutorial();
		Assert.False(hud.instructions[5].activeSelf);
		Assert.True(hud.panel1.activeSelf && Time.timeScale == 1);
	}

	[Fact]
	public void TutorialLabelsPageToTheCloseButtonThenHideTheContainer()
	{
		// Three clicks page through the labels: the second click shows the close button and the
		// third hides the container.
		hud.OnClickNextTutorial();
		Assert.True(hud.TutorialLabels[1].gameObject.activeSelf && !hud.TutorialLabels[0].gameObject.activeSelf);
		Assert.False(hud.CloseTutorialButton.activeSelf);
		hud.OnClickNextTutorial();
		Assert.True(hud.CloseTutorialButton.activeSelf && !hud.ShowTutorialButtons.activeSelf);
		hud.OnClickNextTutorial();
		Assert.False(hud.TutorialContainer.gameObject.activeSelf);
		hud = Scenes.Level();
		hud.OnClickSkipTutorial();
		Assert.False(hud.TutorialContainer.gameObject.activeSelf);
	}
}
