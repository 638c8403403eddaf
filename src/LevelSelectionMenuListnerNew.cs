/*
 * Drives one level button on the level-selection screen, whose GameObject name must parse as its
 * 1-based level number. Start forces episode 1, sets the lock overlay and filled or empty stars
 * from saved unlock counts and star arrays, and marks the button if it was the last level played.
 * OnClick stores the level and moves to the next menu when unlocked, or raises one of two
 * locked-level states.
 */
using UnityEngine;

public class LevelSelectionMenuListnerNew : MonoBehaviour 
{
	#region MEMBERS
	
	/// <summary>
	/// Three star objects; SetStarSprite always activates each one and only swaps its sprite.
	/// </summary>
	public GameObject[] Stars = new GameObject[3];
	public GameObject lockedSprite;
	public GameObject SelectedSprite;
	/// <summary>
	/// Shared by every level button: each Start resets it to -1, and the latest click overwrites
	/// it.
	/// </summary>
	public static int CurrentLevelClicked;

	#endregion

	// Use this for initialization
	void Start () 
	{
		// Episode is forced to 1 here, so the episode-2 branch below is not reached from this
		// Start.
		UserPrefs.currentEpisode = 1;
		CurrentLevelClicked = -1;
		RefreshStatus();

		int index= int.Parse(gameObject.name);

		if(UserPrefs.currentEpisode == 1)
		{
			// Locked levels skip this block and keep the star objects as the scene left them. A
			// saved count of 2 fills Stars[0] and Stars[1]; any count outside 1 to 3 shows three
			// empty stars.
			if(UserPrefs.unlockLevelsArrays[0] >= index)
			{
				if(UserPrefs.starsAgainstLevel[index-1] == 3)
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], true);
					SetStarSprite(Stars[2], true);
				}
				else if (UserPrefs.starsAgainstLevel[index-1] == 2) 
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], true);
					SetStarSprite(Stars[2], false);
				}
				else if (UserPrefs.starsAgainstLevel[index-1] == 1) 
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], false);
					SetStarSprite(Stars[2], false);
				}
				else
				{
					SetStarSprite(Stars[0], false);
					SetStarSprite(Stars[1], false);
					SetStarSprite(Stars[2], false);
				}
			}
		}
		else if(UserPrefs.currentEpisode == 2)
		{
			
			if(UserPrefs.unlockLevelsArrays[1] >= index)
			{
				if(UserPrefs.starsAgainstLevel1[index-1] == 3)
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], true);
					SetStarSprite(Stars[2], true);
				}
				else if (UserPrefs.starsAgainstLevel1[index-1] == 2) 
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], true);
					SetStarSprite(Stars[2], false);
				}
				else if (UserPrefs.starsAgainstLevel1[index-1] == 1) 
				{
					SetStarSprite(Stars[0], true);
					SetStarSprite(Stars[1], false);
					SetStarSprite(Stars[2], false);
				}
				else
				{
					SetStarSprite(Stars[0], false);
					SetStarSprite(Stars[1], false);
					SetStarSprite(Stars[2], false);
				}
			}
		
		}
		
		if(UserPrefs.lastPlayedLevel[UserPrefs.currentEpisode-1] == int.Parse(gameObject.name))
		{
			SelectedSprite.SetActive(true);
		}
		else
		{
			SelectedSprite.SetActive(false);
		}
	}

	private void SetStarSprite(GameObject selectedStar, bool isGlowing) {
		selectedStar.SetActive (true);

		if (isGlowing) {
			selectedStar.GetComponent<UISprite> ().spriteName = "Fill star";
		} else {
			selectedStar.GetComponent<UISprite> ().spriteName = "Empty star";
		}
	}
	
	// Reciever
	#region PUBLIC METHODS

	public void RefreshStatus()
	{
		// unlockLevelsArrays holds the highest unlocked level number for each episode; a button at
		// or below it hides the lock.
		if(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] >= int.Parse(gameObject.name))
		{
			if(lockedSprite != null)
				lockedSprite.SetActive(false);
		}
		else
		{
			if(lockedSprite != null)
				lockedSprite.SetActive(true);
		}
	}
	
	#endregion
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnClick()
	{
		// Only objects tagged btnLevel react to clicks.
		if(gameObject.CompareTag("btnLevel"))
		{

			CurrentLevelClicked = int.Parse(gameObject.name);

			if(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] >= int.Parse(gameObject.name))
			{
				UserPrefs.currentLevel = int.Parse(gameObject.name);
				SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelSelectionMenu:Level" + UserPrefs.currentLevel +  ":Selected");
				UserPrefs.lastPlayedLevel[UserPrefs.currentEpisode-1] = CurrentLevelClicked;
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			}
			else if(CurrentLevelClicked-1 == UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1])
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELNOTUNLOCKED);
			}
		}
	}
}
