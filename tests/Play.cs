using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a fresh player state, and the lines that the game prints.
/// </summary>
public static class Play
{
	/// <summary>
	/// Puts back what an earlier test may have changed: time, the player's progress and choices.
	/// </summary>
	public static void Reset()
	{
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		HUDMenuEventListner.showingTutorial = false;
		UserPrefs.currentLevel = 2;
		UserPrefs.crashCount = 0;
		UserPrefs.accelerometerFactor = 0;
		UserPrefs.resolution = 0;
		UserPrefs.isSound = UserPrefs.isMusic = true;
		UserPrefs.totalCoins = 0;
		UserPrefs.unlockLevelsArrays[0] = 1;
		UserPrefs.lastPlayedLevel[0] = 0;
		Array.Clear(UserPrefs.starsAgainstLevel);
	}

	/// <summary>
	/// What the action prints, such as the analytics events.
	/// </summary>
	public static string Log(Action action)
	{
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static GameManager Game
	{
		get { return SingeltonBase<GameManager>.Instance; }
	}
}
