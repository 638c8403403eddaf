using System;
using UnityEngine;

/// <summary>
/// Builds the objects that the game's scenes hold, wired as the scenes wire them. Each scene first
/// unloads the one before, as loading a scene does.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Runs frames of a quarter second for that many seconds of unscaled time.
	/// </summary>
	public static void Run(float seconds)
	{
		for (float elapsed = 0; elapsed < seconds; elapsed += 0.25f)
			Engine.Frame(0.25f);
	}

	/// <summary>
	/// The settings screen.
	/// </summary>
	public static LevelSettingsMenuEventListner Settings()
	{
		var menu = Load("SettingsMenu").AddComponent<LevelSettingsMenuEventListner>();
		var root = menu.transform;
		menu.coinsLabel = Make("Coins", root).AddComponent<UILabel>();
		menu.soundBtn = Button("Sound", root);
		menu.soundBtn.AddComponent<UIPlaySound>().enabled = false;
		menu.musicBtn = Button("Music", root);
		menu.musicBtn.AddComponent<UIPlaySound>().enabled = false;
		menu.touchControl = Button("Touch", root);
		menu.steerControl = Button("Steer", root);
		menu.tiltControl = Button("Tilt", root);
		menu.high = Button("High", root);
		menu.med = Button("Medium", root);
		menu.low = Button("Low", root);
		return menu;
	}

	/// <summary>
	/// The level selection screen between the main menu and the level, with five pages of eight
	/// level buttons.
	/// </summary>
	public static LevelSelectionMenuManager LevelSelection()
	{
		var screen = Load("LevelSelection");
		var menus = Make("MenuManager").AddComponent<MenuManager>();
		menus.menus = new[] { Make("MainMenu"), screen, Make("Level") };
		menus.menus[0].SetActive(false);
		menus.menus[2].SetActive(false);
		menus.currentMenu = 1;
		var manager = Make("LevelSelectionMenu", screen.transform).AddComponent<LevelSelectionMenuManager>();
		manager.coinsLabel = Make("Coins", screen.transform).AddComponent<UILabel>();
		manager.unlockAllBtn = Make("UnlockAll", screen.transform);
		manager.dragPanel = Make("ScrollView", screen.transform).AddComponent<UIScrollView>();
		manager.panels = new GameObject[5];
		for (int page = 0; page < manager.panels.Length; page++)
		{
			manager.panels[page] = Make("Page" + (page + 1), manager.dragPanel.transform);
			for (int level = page * 8 + 1; level <= Math.Min(page * 8 + 8, 36); level++)
				LevelButton(level, manager.panels[page].transform);
		}
		return manager;
	}

	/// <summary>
	/// A level of the current level number, with its HUD, bike, rider's body, ground and finish.
	/// The level's objects are wired before they are enabled.
	/// </summary>
	public static HUDMenuEventListner Level()
	{
		var gameplay = Load("GamePlay");
		gameplay.SetActive(false);
		gameplay.AddComponent<GamePlayManager>();
		var bike = Make("Bike").AddComponent<Motorcycle_Controller>();
		bike.body = Make("Body", bike.transform).AddComponent<Rigidbody>();
		bike.body.gameObject.AddComponent<AudioSource>();
		bike.body.gameObject.AddComponent<BodyTrigger>();
		Make("Ground").AddComponent<Collider>().gameObject.tag = "Ground";
		Make("Finish").AddComponent<Collider>().gameObject.tag = "Finish";

		var hudObject = Make("HUD");
		hudObject.SetActive(false);
		var hud = hudObject.AddComponent<HUDMenuEventListner>();
		var root = hudObject.transform;
		hud.target = bike;
		hud.vm = bike.gameObject.AddComponent<VehicleManagerBike>();
		hud.StartAudio = Make("StartSound", root).AddComponent<AudioSource>();
		hud.TR = Make("Needle", root).AddComponent<TweenRotation>();
		hud.TR.enabled = false;
		hud.msgPanel = Make("Message", root).AddComponent<UIWidget>();
		hud.rpmSprite = Make("Rpm", root).AddComponent<UISprite>();
		hud.timerLabel = Make("Timer", root).AddComponent<UILabel>();
		hud.speedLabel = Make("Speed", root).AddComponent<UILabel>();
		hud.gearLabel = Make("Gear", root).AddComponent<UILabel>();
		hud.rpmLabel = Make("RpmLabel", root).AddComponent<UILabel>();
		hud.scoreLabel = Make("Score", root).AddComponent<UILabel>();
		hud.MinusXPLbl = Make("MinusXP", root).AddComponent<UILabel>();
		hud.PlusXPLbl = Make("PlusXP", root).AddComponent<UILabel>();
		hud.totalCrashes = Make("Crashes", root).AddComponent<UILabel>();
		hud.leftSteerBtn = Make("left", root);
		hud.rightSteerBtn = Make("right", root);
		hud.btnFwdDrive = Make("throttle", root);
		hud.btnRwdDrive = Make("brake", root);
		hud.respawnBtn = Make("respawn", root);
		hud.panel1 = Make("panel1", root);
		hud.panel2 = Make("panel2", root);
		hud.panel3 = Make("panel3", root);
		hud.speedometer = Make("speedometer", root);

		hud.TutorialContainer = Make("TutorialContainer", root).AddComponent<UIWidget>();
		var container = hud.TutorialContainer.transform;
		hud.TutorialLabels = new UILabel[3];
		for (int i = 0; i < hud.TutorialLabels.Length; i++)
		{
			hud.TutorialLabels[i] = Make("TutorialLabel" + (i + 1), container).AddComponent<UILabel>();
			hud.TutorialLabels[i].gameObject.SetActive(i == 0);
		}
		hud.ShowTutorialButtons = Make("NextAndSkip", container);
		hud.CloseTutorialButton = Make("Close", container);
		hud.CloseTutorialButton.SetActive(false);
		hud.Tutorials = Hidden("tutorial", 5, root);
		hud.instructions = Hidden("instruction", 6, root);

		gameplay.SetActive(true);
		hudObject.SetActive(true);
		return hud;
	}

	/// <summary>
	/// Unloads the scene before and makes the objects that every scene keeps: GameManager with its
	/// click sound and the "SoundManager" music; then the scene's root object.
	/// </summary>
	private static GameObject Load(string root)
	{
		Engine.Unload();
		var gameManager = Make("GameManager");
		gameManager.AddComponent<GameManager>().clickSound = gameManager.AddComponent<AudioSource>();
		Make("SoundManager").AddComponent<AudioSource>();
		return Make(root);
	}

	private static GameObject Make(string name, Transform parent = null)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	/// <summary>
	/// A button whose sprite is on a child, as NGUI buttons are built.
	/// </summary>
	private static GameObject Button(string name, Transform parent)
	{
		var button = Make(name, parent);
		Make(name + "Sprite", button.transform).AddComponent<UISprite>();
		return button;
	}

	private static GameObject[] Hidden(string name, int count, Transform parent)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objects[i] = Make(name + (i + 1), parent);
			objects[i].SetActive(false);
		}
		return objects;
	}

	/// <summary>
	/// A level button named by its level number, with three hidden star sprites, its lock and its
	/// selection sprite.
	/// </summary>
	private static void LevelButton(int level, Transform page)
	{
		var button = Make(level.ToString(), page);
		button.tag = "btnLevel";
		var listener = button.AddComponent<LevelSelectionMenuListnerNew>();
		for (int i = 0; i < listener.Stars.Length; i++)
		{
			listener.Stars[i] = Make("Star" + (i + 1), button.transform);
			listener.Stars[i].AddComponent<UISprite>();
			listener.Stars[i].SetActive(false);
		}
		listener.lockedSprite = Make("Lock", button.transform);
		listener.SelectedSprite = Make("Selected", button.transform);
	}
}
