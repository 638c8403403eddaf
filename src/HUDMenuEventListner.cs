/*
 * Drives the in-level HUD for the motorcycle. On-screen buttons pass presses and releases to the
 * Motorcycle_Controller in target as pressAccelerate, pressBrake, pressLeft and pressRight flags.
 * LateUpdate refreshes the timer and crash count and updates the shared steerPressedTime. Start
 * hides the controls, and the activateHUD coroutine plays the start sound, enables the rotation
 * tween and reveals the controls 7.75 seconds in. On level 1 a staged tutorial runs: steps 2 to 6
 * freeze Time.timeScale through ShowInstructions, and the matching press hides that step and sets
 * timeScale back to 1.
 */
using UnityEngine;
using System.Collections;

public class HUDMenuEventListner : MonoBehaviour
{
	public static float SpeedMultiplier =  2.6f;
	public static string msg = "";
	private GameObject car;
	public int stuntScore;
	public AudioSource StartAudio;
	public TweenRotation TR;



	/// <summary>
	/// Static so other components can read them; Start resets the drive and reset flags to false
	/// but leaves seatbelt and the indicator flags as they were.
	/// </summary>
	public static bool isReverse, isAccel, isLeft, isRight,isBrakePressed,seatbelt,leftindi,rightindi, isReset;
	public Motorcycle_Controller target;
	public VehicleManagerBike vm;
	private AudioSource soundManagerAudio;
	private Vector3 org;
	/// <summary>
	/// Set while a tutorial step is on screen; the press that answers the step clears it and
	/// resumes time.
	/// </summary>
	public static bool showingTutorial = false;
	private bool levelStart = false;
	/// <summary>
	/// Stays false until the first accelerate, brake or steer press, so the LateUpdate timer does
	/// not count the intro.
	/// </summary>
	private bool isLevelStarted = false;
	/// <summary>
	/// In touch mode LateUpdate adds or subtracts factor each frame while a steer button is held;
	/// in tilt mode it is overwritten from the accelerometer every frame.
	/// </summary>
	public static float steerPressedTime, accelPressedTime, reversePressedTime, brakePressedTime;

	public float time;


	public static TweenScale seatbeltTween,leftindiTween,rightindiTween,engineTween;

	/// <summary>
	/// Registers this HUD with the gameplay script each time it is enabled and reapplies
	/// steer-button visibility for the current control mode.
	/// </summary>
	public void OnEnable()
	{
		// Register this HUD layer to the GameManager
		SingeltonBase<GameManager>.Instance.gameplayScript.HUD = this;
		changecontrols ();
	}

	public void OnDisable()
	{
		changecontrols ();
	}

	#region WIDGET

	// Reference to message widget for displaying messages to player
	public UIWidget msgPanel;
	public UISprite rpmSprite;
	public UILabel timerLabel, speedLabel, gearLabel,rpmLabel, scoreLabel, MinusXPLbl, PlusXPLbl, totalCrashes;
	public GameObject leftSteerBtn, rightSteerBtn, btnFwdDrive, btnRwdDrive, respawnBtn;
	public GameObject panel1, panel2, panel3, speedometer;
	public UIWidget TutorialContainer;
	private UILabel currentTutorialLabel;
	public UILabel[] TutorialLabels;
	public GameObject ShowTutorialButtons;
	public GameObject CloseTutorialButton;
	public GameObject[] Tutorials;
	public GameObject[] instructions;
	/// <summary>
	/// Per-frame steer step in touch mode: holding Right for 40 frames raises steerPressedTime by
	/// 1.0.
	/// </summary>
	float factor = 0.025f;
	/// <summary>
	/// 1-based position of the visible entry in TutorialLabels; OnClickNextTutorial hides index-1
	/// and shows index.
	/// </summary>
	private int currentTutorialLabelNo = 1;
	#endregion

	void Start () 
	{
		SingeltonBase<GameManager>.Instance.CPShown = false;

		// Logs a progression start tagged with the episode and level numbers, such as Episode1 and
		// Level3.
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "LevelStart", "Episode" + UserPrefs.currentEpisode, "Level" + UserPrefs.currentLevel, 0);

		isBrakePressed = false;
		isReverse = false;
		isAccel= false;
		isLeft = false;
		isRight = false;
		steerPressedTime = 0.0f;
		accelPressedTime = 0.0f;
		brakePressedTime = 0.0f;
		isReset = false;
		rpmSprite.fillAmount = 0;

		isLevelStarted = false;

		// Requires a scene object named SoundManager with an AudioSource; its volume is halved for
		// gameplay, and OnDestroy doubles it back, so the two steps must stay paired.
		soundManagerAudio = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		soundManagerAudio.volume /= 2.0f;

		SingeltonBase<SubMenusManager>.Instance.SetHud (gameObject);

		// With no recorded crashes the respawn button stays hidden.
		if (UserPrefs.crashCount <= 0) 
		{
			respawnBtn.SetActive (false);
		}

		changecontrols ();
		// Only level 1 runs the tutorial; its first step appears one second in.
		if (UserPrefs.currentLevel == 1)
			StartCoroutine (Show_Tutorial_1 ());
		btnFwdDrive.SetActive (false);
		btnRwdDrive.SetActive (false);
		leftSteerBtn.SetActive (false);
		rightSteerBtn.SetActive (false);
		// Every control and panel starts hidden and activateHUD reveals them.
		panel1.SetActive (false);
		panel2.SetActive (false);
		panel3.SetActive (false);

		StartCoroutine (activateHUD ());



	}

	/// <summary>
	/// Timed intro: start sound at 3.5 s, rotation tween at 3.75 s, drive buttons and panels at
	/// 7.75 s. WaitForSeconds counts scaled time, so a tutorial step that sets timeScale to 0
	/// delays the reveal.
	/// </summary>
	IEnumerator activateHUD()
	{
		yield return new WaitForSeconds (3.5f);
		StartAudio.Play ();
		yield return new WaitForSeconds (0.25f);
		TR.enabled = true;
		yield return new WaitForSeconds (4);

		btnFwdDrive.SetActive (true);
		btnRwdDrive.SetActive (true);
		// Run after the drive buttons come back so the steer buttons appear only in touch mode.
		changecontrols ();
		panel1.SetActive (true);
		panel2.SetActive (true);
		panel3.SetActive (true);
	}

	/// <summary>
	/// Restores the volume halved in Start; the check skips it if the SoundManager source no longer
	/// exists.
	/// </summary>
	void OnDestroy()
	{
		if (soundManagerAudio)
		{
			soundManagerAudio.volume *= 2.0f;
		}
	}

	void LateUpdate()
	{
		// Nothing updates until a target bike is assigned.
		if(target == null) 
		{
			return;
		}

		totalCrashes.text = UserPrefs.crashCount + "";


		// The timer runs only between the first control press and BodyTrigger.finish being set.
		if(BodyTrigger.finish == false && isLevelStarted == true)
		{
			// Update the time
			time += Time.deltaTime;
			// Minutes and zero-padded seconds: time 125.4 floors to 2 and 5, giving "2 : 05".
			timerLabel.text = string.Format("{0:0} : {1:00}", Mathf.Floor(time / 60), Mathf.Floor(time % 60));
		}

		// Touch mode: the steer value drifts while a button is held and keeps its value after
		// release.
		if (UserPrefs.accelerometerFactor == 2)
		{
			if (target.pressLeft) 
			{
				steerPressedTime -= factor;
			} 
			else if (target.pressRight) 
			{
				steerPressedTime += factor;
			}
		}

		if (UserPrefs.accelerometerFactor == 1)
		{
			// Tilt mode dead zone: tilt with |x| up to 0.2 gives 0. Beyond it the value is x times
			// 1.5, so x = 0.3 gives 0.45.
			if (Input.acceleration.x *2  < -0.4f || Input.acceleration.x *2  > 0.4f)
			{
				steerPressedTime = Input.acceleration.x * 1.5f;
			}
			else
			{
				steerPressedTime = 0f;
			}
		}
	}

	/// <summary>
	/// Ignored outside GAMEPLAY; pauses the bike's engine audio and freezes time before switching
	/// to PAUSED.
	/// </summary>
	public void onClickPauseButton()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY)
			return;
		
		target.body.gameObject.GetComponent<AudioSource>().Pause();
		// Default Behaviours
		Time.timeScale = 0;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);
	}

	#region Public Methods

	/// <summary>
	/// Any drive press marks the level started. On level 1 this press closes tutorial step 1 and
	/// resumes audio and time. The accelerate flag is set only while the bike's level is not
	/// complete.
	/// </summary>
	public void onPressAccelerateForward()
	{
		isLevelStarted = true;
		
		if(BodyTrigger.finish == true)
			return;

		if (!levelStart) 
		{
			levelStart = true;
		}

		if (showingTutorial && UserPrefs.currentLevel == 1) 
		{
			target.body.gameObject.GetComponent<AudioSource>().Play();

			Tutorials [0].SetActive (false);
			instructions[0].SetActive(false);
			Time.timeScale = 1;
			showingTutorial = false;
		}

		if (target.isLvlComplete == false)
			target.pressAccelerate = true;
	}

	public void onReleaseAccelerateForward()
	{
		target.pressAccelerate = false;
	}

	public void onPressJump()
	{
		target.Jump();
	}

	/// <summary>
	/// On level 1 closes tutorial step 2 and brings back the forward button; unlike accelerate, the
	/// brake flag is set even after level completion.
	/// </summary>
	public void onPressBrake()
	{
		isLevelStarted = true;
		
		if(BodyTrigger.finish == true)
			return;
		
		if (!levelStart) 
		{
			levelStart = true;
		}

		if (showingTutorial && UserPrefs.currentLevel == 1) 
		{
			target.body.gameObject.GetComponent<AudioSource>().Play();

			Tutorials [1].SetActive (false);
			instructions[1].SetActive(false);
			btnFwdDrive.SetActive (true);
			Time.timeScale = 1;
			showingTutorial = false;
		}
		target.pressBrake = true;
	}

	public void onReleaseBrake()
	{
		target.pressBrake = false;
	}

	/// <summary>
	/// Closes the steering step (Tutorials 2 and 3, instructions 2) whenever a tutorial is showing,
	/// on any level, and restores all four drive buttons.
	/// </summary>
	public void onPressTurnLeft()
	{
		isLevelStarted = true;
		
		if(BodyTrigger.finish == true)
			return;

		if (showingTutorial) {
			target.body.gameObject.GetComponent<AudioSource>().Play();
			Time.timeScale = 1;
			Tutorials [2].SetActive (false);
			Tutorials [3].SetActive (false);
			instructions[2].SetActive(false);
			btnFwdDrive.SetActive (true);
			btnRwdDrive.SetActive (true);
			leftSteerBtn.SetActive (true);
			rightSteerBtn.SetActive (true);
			showingTutorial = false;
		}

		target.pressLeft = true;
	}

	/// <summary>
	/// Hides all six instruction panels at once, so instructions needs at least six entries. It
	/// then restores the buttons, panels, time and engine audio.
	/// </summary>
	public void HideTutorial()
	{
		instructions[0].SetActive(false);
		instructions[1].SetActive(false);
		instructions[2].SetActive(false);
		instructions[3].SetActive(false);
		instructions[4].SetActive(false);
		instructions[5].SetActive(false);
		btnFwdDrive.SetActive (true);
		btnRwdDrive.SetActive (true);
		leftSteerBtn.SetActive (true);
		rightSteerBtn.SetActive (true);
		panel1.SetActive (true);
		panel2.SetActive (true);
		panel3.SetActive (true);

		Time.timeScale = 1;
		target.body.gameObject.GetComponent<AudioSource>().Play();
	}

	public void onReleaseTurnLeft()
	{
		target.pressLeft = false;
	}
	/// <summary>
	/// Mirrors onPressTurnLeft for the right side.
	/// </summary>
	public void onPressTurnRight()
	{
		isLevelStarted = true;
		
		if(BodyTrigger.finish == true)
			return;
		if (showingTutorial) {
			target.body.gameObject.GetComponent<AudioSource>().Play();
			Time.timeScale = 1;
			Tutorials [2].SetActive (false);
			Tutorials [3].SetActive (false);
			instructions[2].SetActive(false);
			btnFwdDrive.SetActive (true);
			btnRwdDrive.SetActive (true);
			leftSteerBtn.SetActive (true);
			rightSteerBtn.SetActive (true);
			showingTutorial = false;
		}

		target.pressRight = true;
	}

	public void onReleaseTurnRight()
	{
		target.pressRight = false;
	}

	/// <summary>
	/// isDown is not read. Ignored after finish or outside GAMEPLAY; closes tutorial step 4 if
	/// showing, then respawns the bike.
	/// </summary>
	public void onPressRespawn(bool isDown)
	{
		if(BodyTrigger.finish == true)
			return;
		
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY)
			return;

		if (showingTutorial) {
			target.body.gameObject.GetComponent<AudioSource>().Play();
			Time.timeScale = 1;
			Tutorials [4].SetActive (false);
			instructions[3].SetActive(false);
			btnFwdDrive.SetActive (true);
			btnRwdDrive.SetActive (true);
			leftSteerBtn.SetActive (true);
			rightSteerBtn.SetActive (true);
			showingTutorial = false;
		}

		target.Respawn();
	}
		
	#endregion

	#region Private Methods
	#endregion
	public void OnClickSkipTutorial()
	{
		TutorialContainer.gameObject.SetActive (false);
	}

	/// <summary>
	/// With four labels: at position 3, 3+1 equals 4, so Next is swapped for Close, label 2 hides,
	/// label 3 shows and the position becomes 4; the next call finds 4 &gt;= 4 and hides the
	/// container.
	/// </summary>
	public void OnClickNextTutorial()
	{
		if(currentTutorialLabelNo + 1 == TutorialLabels.Length)
		{
			ShowTutorialButtons.SetActive (false);
			CloseTutorialButton.SetActive (true);
		}

		if(currentTutorialLabelNo >= TutorialLabels.Length)
		{
			TutorialContainer.gameObject.SetActive (false);	
		}
		else
		{
			if(TutorialLabels[currentTutorialLabelNo-1].gameObject)
				TutorialLabels[currentTutorialLabelNo-1].gameObject.SetActive(false);
			
			TutorialLabels[currentTutorialLabelNo].gameObject.SetActive(true);
			currentTutorialLabelNo++;
		}
	}

	/// <summary>
	/// Modes 0 (steer) and 1 (tilt) hide the on-screen steer buttons and mode 2 (touch) shows them;
	/// other values change nothing. Any exception while toggling is swallowed.
	/// </summary>
	public void changecontrols(){
		try{
			if (UserPrefs.accelerometerFactor == 0) {
				leftSteerBtn.SetActive (false);
				rightSteerBtn.SetActive (false);
			} else if (UserPrefs.accelerometerFactor == 1) {
				leftSteerBtn.SetActive (false);
				rightSteerBtn.SetActive (false);
			} else if (UserPrefs.accelerometerFactor == 2) {
				leftSteerBtn.SetActive (true);
				rightSteerBtn.SetActive (true);
			}
		}catch{}
	}

	void DeactivateTutorial()
	{
	}

	/// <summary>
	/// Shows Tutorials[0] after one second without freezing time; ShowInstructions still hides
	/// every button and panel until a press or activateHUD brings them back.
	/// </summary>
	IEnumerator Show_Tutorial_1()
	{
		yield return new WaitForSeconds (1f);
		showingTutorial = true;
		btnRwdDrive.SetActive (false);
		leftSteerBtn.SetActive (false);
		rightSteerBtn.SetActive (false);
		Tutorials[0].SetActive(true);
		ShowInstructions(1);
	}

	/// <summary>
	/// Buttons shown after ShowInstructions survive its hide-all, so only btnRwdDrive stays usable
	/// while time and engine audio are paused.
	/// </summary>
	public void Show_Tutorial_2()
	{
		showingTutorial = true;
		target.body.gameObject.GetComponent<AudioSource>().Pause();
		ShowInstructions(2);
		btnFwdDrive.SetActive (false);
		btnRwdDrive.SetActive (true);
	}

	/// <summary>
	/// Leaves only the two steer buttons visible while time is frozen, whatever the control mode.
	/// </summary>
	public void Show_Tutorial_3()
	{
		showingTutorial = true;
		btnFwdDrive.SetActive (false);
		btnRwdDrive.SetActive (false);
		target.body.gameObject.GetComponent<AudioSource>().Pause();
		ShowInstructions(3);
		leftSteerBtn.SetActive (true);
		rightSteerBtn.SetActive (true);
	}

	/// <summary>
	/// respawnBtn is not touched by ShowInstructions, so it stays visible as the only control for
	/// this step.
	/// </summary>
	public void Show_Tutorial_4()
	{
		showingTutorial = true;
		btnFwdDrive.SetActive (false);
		btnRwdDrive.SetActive (false);
		leftSteerBtn.SetActive (false);
		rightSteerBtn.SetActive (false);
		respawnBtn.SetActive (true);
		ShowInstructions(4);
	}

	public void Show_Tutorial_5()
	{
		showingTutorial = true;
		ShowInstructions(5);
	}

	public void Show_Tutorial_6()
	{
		showingTutorial = true;
		ShowInstructions(6);
	}

	/// <summary>
	/// Hides every drive button and HUD panel. Steps 2 to 6 then freeze time and show
	/// instructions[step-1]; step 1 and other values only hide.
	/// </summary>
	private void ShowInstructions(int step)
	{
		btnFwdDrive.SetActive (false);
		btnRwdDrive.SetActive (false);
		leftSteerBtn.SetActive (false);
		rightSteerBtn.SetActive (false);
		panel1.SetActive (false);
		panel2.SetActive (false);
		panel3.SetActive (false);



		switch(step)
		{
		case 1:


			break;

		case 2:
			Time.timeScale = 0;
			instructions[1].SetActive(true);
			break;

		case 3:
			Time.timeScale = 0;
			instructions[2].SetActive(true);
			break;

		case 4:
			Time.timeScale = 0;
			instructions[3].SetActive(true);
			break;
		case 5:
			Time.timeScale = 0;
			instructions[4].SetActive(true);
			break;
		case 6:
			Time.timeScale = 0;
			instructions[5].SetActive(true);
			break;
		}
	}
}
