/*
 * Runs the level-selection screen. It opens the page of level buttons that holds the newest
 * unlocked level and scrolls the drag panel by the last played level. It keeps the coin label
 * current and passes menu buttons to the game and menu managers. LeftPanel and RightPanel page
 * through panels with wraparound and a slide-in tween.
 */
using UnityEngine;

public class LevelSelectionMenuManager : MonoBehaviour
{
	

	public GameObject[] panels;
	public UILabel coinsLabel;
	public GameObject unlockAllBtn;
	private int currentPanel;
	public UIScrollView dragPanel;
	private int levelsPerPanel = 8;

	// Use this for initialization
	void Start ()
	{
		RefreshStatus();

	}

	public void FreeCoins()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.FREECOINS);
		SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
	}
	public void RefreshStatus()
	{
		// When all 36 episode-1 levels are unlocked, the unlock-all button is hidden.
		if(UserPrefs.unlockLevelsArrays[0] == 36)
		{
			unlockAllBtn.SetActive(false);
		}

		// Eight levels per page: with 9 unlocked, (9-1)/8 = 1 selects the second panel.
		currentPanel = (UserPrefs.unlockLevelsArrays[0]-1) / levelsPerPanel;
		for(int i=0;i<panels.Length;i++)
		{
			if(i == currentPanel)
			{
				panels[i].SetActive(true);
			}
			else
			{
				panels[i].SetActive(false);
			}
		}

		int lastPlayedLevel = UserPrefs.lastPlayedLevel[UserPrefs.currentEpisode-1] ;

		// Scroll offsets are fixed per range of the last played level; level 15 and above leave
		// the panel where it is.
		if (lastPlayedLevel < 6)
		{
			dragPanel.MoveRelative(new Vector3(-5f,0,0));
		}
		else if (lastPlayedLevel < 10)
		{
			dragPanel.MoveRelative(new Vector3(-950,0,0));
		}
		else if (lastPlayedLevel < 12)
		{
			dragPanel.MoveRelative(new Vector3(-1510,0,0));
		}
		else if (lastPlayedLevel <15)
		{
			dragPanel.MoveRelative(new Vector3(-2300,0,0));
		}
	}

	void Update()
	{
		coinsLabel.text = UserPrefs.totalCoins + "";
	}

	public void Back()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
	}

	public void Shop()
	{
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
	}

	public void UnlockAllLevels()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.UNLOCKALLLEVELS);
	}

	public void LeftPanel()
	{
		panels[currentPanel].SetActive(false);
		// Wraps from the first panel to the last.
		currentPanel = currentPanel == 0 ? panels.Length - 1 : currentPanel - 1;
		panels[currentPanel].SetActive(true);
		panels[currentPanel].transform.localPosition = Vector3.zero;
		// MoveFrom starts the panel 700 units to the left and eases it back to the zero position
		// set just above over 1.3 seconds.
		iTween.MoveFrom(panels[currentPanel],iTween.Hash("x", -700,"time",1.3f,"isLocal", true,"easeType", iTween.EaseType.easeOutCubic));
	}

	public void RightPanel()
	{
		panels[currentPanel].SetActive(false);
		// Wraps from the last panel back to the first.
		currentPanel = currentPanel == panels.Length-1 ? 0 : currentPanel + 1;
		panels[currentPanel].SetActive(true);
		panels[currentPanel].transform.localPosition = Vector3.zero;
		iTween.MoveFrom(panels[currentPanel],iTween.Hash("x", 700,"time",1.3f,"isLocal", true,"easeType", iTween.EaseType.easeOutCubic));
	}
}
