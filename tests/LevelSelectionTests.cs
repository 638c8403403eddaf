/*
 * Builds the level selection menu with levels up to 9 unlocked and level 7 last played. It checks
 * the level buttons, tapping, the opening page, paging and the side buttons against the game
 * state, UserPrefs and the printed analytics.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
	private LevelSelectionMenuManager menu;

	public LevelSelectionTests()
	{
		Play.Reset();
		UserPrefs.unlockLevelsArrays[0] = 9;
		UserPrefs.lastPlayedLevel[0] = 7;
		menu = Scenes.LevelSelection();
		Engine.Frame(0.25f);
	}

	/// <summary>
	/// Finds a level button by using its level number as the object name.
	/// </summary>
	private static LevelSelectionMenuListnerNew Button(int level)
	{
		return GameObject.Find(level.ToString()).GetComponent<LevelSelectionMenuListnerNew>();
	}

	[Theory]
	[InlineData(3, "Fill star", "Fill star", "Fill star")]
	[InlineData(2, "Fill star", "Fill star", "Empty star")]
	[InlineData(1, "Fill star", "Empty star", "Empty star")]
	[InlineData(0, "Empty star", "Empty star", "Empty star")]
	public void LevelButtonsShowLockStarsAndTheLastPlayedLevel(int stars, string first, string second, string third)
	{
		// Stars for level 9 are kept at index 8, zero-based. Each count fills that many of the
		// three stars, from the left.
		UserPrefs.starsAgainstLevel[8] = stars;
		UserPrefs.lastPlayedLevel[0] = 9;
		menu = Scenes.LevelSelection();
		Engine.Frame(0.25f);
		var unlocked = Button(9);
		Assert.False(unlocked.lockedSprite.activeSelf);
		Assert.Equal(new[] { first, second, third }, System.Array.ConvertAll(unlocked.Stars, s => s.GetComponent<UISprite>().spriteName));
		Assert.True(unlocked.SelectedSprite.activeSelf);
		// Level 10 is one past the highest unlocked level, so it shows the lock and no stars or
		// selection.
		var locked = Button(10);
		Assert.True(locked.lockedSprite.activeSelf);
		Assert.False(locked.Stars[0].activeSelf || locked.SelectedSprite.activeSelf);
	}

	[Fact]
	public void TappingALevelPlaysItOrAsksToUnlockIt()
	{
		// The level just past the highest unlocked one asks to unlock it, and any level beyond
		// that reports it is not unlocked. Neither leaves the menu.
		Button(10).gameObject.SendMessage("OnClick");
		Assert.Equal(GameManager.GameState.LOCKEDLEVELUNLOCK, Play.Game.GetCurrentGameState());
		Button(11).gameObject.SendMessage("OnClick");
		Assert.Equal(GameManager.GameState.LEVELNOTUNLOCKED, Play.Game.GetCurrentGameState());
		Assert.Equal("LevelSelection", Program.Menu());
		// The click sound is paused first, so isPlaying proves that the tap started it.
		Play.Game.clickSound.Pause();
		Assert.Contains("LevelSelectionMenu:Level9:Selected", Play.Log(() => Button(9).gameObject.SendMessage("OnClick")));
		Assert.Equal(9, UserPrefs.currentLevel);
		Assert.Equal(9, UserPrefs.lastPlayedLevel[0]);
		Assert.True(Play.Game.clickSound.isPlaying);
		Assert.Equal("Level", Program.Menu());
	}

	[Fact]
	public void OpeningShowsThePageOfTheHighestUnlockedLevelAndFollowsTheCoins()
	{
		// With 9 levels unlocked the second of five pages opens; with 36 unlocked the last page
		// opens at x 0 and the unlock-all button hides.
		Assert.Equal(new[] { false, true, false, false, false }, System.Array.ConvertAll(menu.panels, p => p.activeSelf));
		Assert.Equal(-950, menu.dragPanel.transform.localPosition.x);
		Assert.True(menu.unlockAllBtn.activeSelf);
		UserPrefs.totalCoins = 75;
		Engine.Frame(0.25f);
		Assert.Equal("75", menu.coinsLabel.text);
		UserPrefs.unlockLevelsArrays[0] = 36;
		UserPrefs.lastPlayedLevel[0] = 20;
		menu = Scenes.LevelSelection();
		Engine.Frame(0.25f);
		Assert.False(menu.unlockAllBtn.activeSelf);
		Assert.True(menu.panels[4].activeSelf);
		Assert.Equal(0, menu.dragPanel.transform.localPosition.x);
	}

	[Fact]
	public void PagingWrapsAtBothEnds()
	{
		// From page 1, left reaches page 0 and then wraps to 4, and right from 4 wraps to 0.
		menu.LeftPanel();
		Assert.True(menu.panels[0].activeSelf && !menu.panels[1].activeSelf);
		menu.LeftPanel();
		Assert.True(menu.panels[4].activeSelf && !menu.panels[0].activeSelf);
		menu.RightPanel();
		Assert.True(menu.panels[0].activeSelf && !menu.panels[4].activeSelf);
	}

	[Fact]
	public void BackShopUnlockAllAndFreeCoins()
	{
		menu.Back();
		Assert.Equal("MainMenu", Program.Menu());
		Assert.True(Play.Game.clickSound.isPlaying);
		menu.Shop();
		Assert.Equal(GameManager.GameState.STORE, Play.Game.GetCurrentGameState());
		menu.UnlockAllLevels();
		Assert.Equal(GameManager.GameState.UNLOCKALLLEVELS, Play.Game.GetCurrentGameState());
		// FreeCoins prints that no ad is served, yet still enters FREECOINS.
		Assert.Contains("no ad is served", Play.Log(menu.FreeCoins));
		Assert.Equal(GameManager.GameState.FREECOINS, Play.Game.GetCurrentGameState());
	}
}
