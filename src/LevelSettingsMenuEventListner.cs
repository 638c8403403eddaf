/*
 * Runs the settings menu: sound and music toggles, a choice of steer, tilt or touch controls, and
 * a graphics level of high, medium or low, each stored in UserPrefs. Start and every change redraw
 * the buttons from the stored values, so the sprites follow UserPrefs rather than the click
 * itself. The accelerometerFactor set here (0 steer, 1 tilt, 2 touch) is what the in-level HUD
 * reads to pick its steering input.
 */
using UnityEngine;

public class LevelSettingsMenuEventListner : MonoBehaviour 
{
	public UILabel coinsLabel;
	public GameObject soundBtn;
	public GameObject musicBtn;
	public GameObject touchControl;
	public GameObject steerControl;
	public GameObject tiltControl;
	public GameObject high, med, low;

	// Use this for initialization
	void Start () 
	{
		SetSoundButtonState();
		SetMusicButtonState();
		InitializeControls ();
		ChangeRes ();
	}

	void OnDestroy()
	{
		
	}

	void Update()
	{
		// Refreshed every frame so coin changes from the shop or rewards show at once.
		coinsLabel.text = UserPrefs.totalCoins + "";
	}
	public void ShowShopMenu()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Shop");
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
	}

	public void HideMenu()
	{
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
	}

	/// <summary>
	/// Mode 0; the HUD hides on-screen steer buttons for it, as for tilt.
	/// </summary>
	public void ChangeControlToSteer()
	{
		UserPrefs.accelerometerFactor = 0;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Steer");
		InitializeControls ();
	}
	/// <summary>
	/// Mode 1; the HUD reads steering from the accelerometer's x axis.
	/// </summary>
	public void ChangeControlToTilt()
	{
		UserPrefs.accelerometerFactor = 1;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Tilt");
		InitializeControls ();
	}

	public void OpenPrivacyPolicy()
	{
		Application.OpenURL("https://privacy-policy.example/document/pub");
	}

	/// <summary>
	/// Mode 2, the only mode in which the HUD shows steer buttons and steps steerPressedTime each
	/// frame.
	/// </summary>
	public void ChangeControlToTouch()
	{
		UserPrefs.accelerometerFactor = 2;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Controls:Touch");
		InitializeControls ();
	}

	/// <summary>
	/// Flips isSound, asks the GameManager to mute or unmute, and swaps the icon. The button's
	/// UIPlaySound is enabled while muted and disabled while sound is on. The flag is saved at
	/// once.
	/// </summary>
	public void ToggleSound()
	{

		if (UserPrefs.isSound == true)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
			soundBtn.GetComponent<UIPlaySound>().enabled = true;
			UserPrefs.isSound = false;
			soundBtn.GetComponentInChildren<UISprite>().spriteName = "Sound off";
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
			UserPrefs.isSound = true;
			soundBtn.GetComponent<UIPlaySound>().enabled = false;
			soundBtn.GetComponentInChildren<UISprite>().spriteName = "Sound on";
		}
		UserPrefs.Save();
	}
	
	private void SetSoundButtonState()
	{
		if (UserPrefs.isSound == true)
			soundBtn.GetComponentInChildren<UISprite>().spriteName = "Sound on";
		else
			soundBtn.GetComponentInChildren<UISprite>().spriteName = "Sound off";
	}
	
	
	
	/// <summary>
	/// Same pattern as ToggleSound, applied to music and isMusic.
	/// </summary>
	public void ToggleMusic()
	{
		
		if (UserPrefs.isMusic == true)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTEMUSIC);
			musicBtn.GetComponent<UIPlaySound>().enabled = true;
			UserPrefs.isMusic = false;
			musicBtn.GetComponentInChildren<UISprite>().spriteName = "Music off";
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTEMUSIC);
			UserPrefs.isMusic = true;
			musicBtn.GetComponent<UIPlaySound>().enabled = false;
			musicBtn.GetComponentInChildren<UISprite>().spriteName = "Music on";
		}
		UserPrefs.Save();
	}
	
	private void SetMusicButtonState()
	{
		if (UserPrefs.isMusic == true)
			musicBtn.GetComponentInChildren<UISprite>().spriteName = "Music on";
		else
			musicBtn.GetComponentInChildren<UISprite>().spriteName = "Music off";
	}

	/// <summary>
	/// The chosen mode gets its -p sprite and the other two get plain sprites; values other than 0
	/// to 2 leave the sprites unchanged.
	/// </summary>
	public void InitializeControls()
	{
		if (UserPrefs.accelerometerFactor == 0) {
			steerControl.GetComponentInChildren<UISprite> ().spriteName = "steering-p";
			tiltControl.GetComponentInChildren<UISprite> ().spriteName = "tilt";
			touchControl.GetComponentInChildren<UISprite> ().spriteName = "touch";
		} else if (UserPrefs.accelerometerFactor == 1) {
			tiltControl.GetComponentInChildren<UISprite> ().spriteName = "tilt-p";
			touchControl.GetComponentInChildren<UISprite> ().spriteName = "touch";
			steerControl.GetComponentInChildren<UISprite> ().spriteName = "steering";
		} else if (UserPrefs.accelerometerFactor == 2) {
			touchControl.GetComponentInChildren<UISprite> ().spriteName = "touch-p";
			steerControl.GetComponentInChildren<UISprite> ().spriteName = "steering";
			tiltControl.GetComponentInChildren<UISprite> ().spriteName = "tilt";
		}
	}
	/// <summary>
	/// resolution 0, 1 and 2 mean high, medium and low; ChangeRes redraws the three buttons from
	/// the stored value.
	/// </summary>
	public void ChangeRestoHigh(){
		UserPrefs.resolution = 0;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:High");
		ChangeRes ();
	}
	public void ChangeRestoMed(){
		UserPrefs.resolution = 1;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:Med");
		ChangeRes ();
	}
	public void ChangeRestoLow(){
		UserPrefs.resolution = 2;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SettingsMenu:Graphics:Low");
		ChangeRes ();
	}

	/// <summary>
	/// Exactly one button gets its on sprite, matching UserPrefs.resolution; other values leave all
	/// three unchanged.
	/// </summary>
	public void ChangeRes(){
		if (UserPrefs.resolution == 0) {
			high.GetComponentInChildren<UISprite> ().spriteName = "hign-on";
			med.GetComponentInChildren<UISprite> ().spriteName = "medium-off";
			low.GetComponentInChildren<UISprite> ().spriteName = "low-off";
		} else if (UserPrefs.resolution == 1) {
			high.GetComponentInChildren<UISprite> ().spriteName = "high-off";
			med.GetComponentInChildren<UISprite> ().spriteName = "medium-on";
			low.GetComponentInChildren<UISprite> ().spriteName = "low-off";
		} else if (UserPrefs.resolution == 2) {
			high.GetComponentInChildren<UISprite> ().spriteName = "high-off";
			med.GetComponentInChildren<UISprite> ().spriteName = "medium-off";
			low.GetComponentInChildren<UISprite> ().spriteName = "low-on";
		}
	}
}
