using UnityEngine;

/// <summary>
/// The player's choices and progress. The saved ones are read from PlayerPrefs on first use and
/// written back by Save; currentEpisode, currentLevel and crashCount last for the run.
/// </summary>
public static class UserPrefs
{
	public static int currentEpisode = 1, currentLevel = 1, crashCount;
	/// <summary>
	/// Control mode: 0 steer, 1 tilt, 2 touch.
	/// </summary>
	public static int accelerometerFactor = PlayerPrefs.GetInt("accelerometerFactor", 0);
	/// <summary>
	/// Graphics quality: 0 high, 1 medium, 2 low.
	/// </summary>
	public static int resolution = PlayerPrefs.GetInt("resolution", 0);
	public static bool isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
	public static bool isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
	public static int totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
	/// <summary>
	/// One entry an episode: the highest unlocked level and the last level played.
	/// </summary>
	public static int[] unlockLevelsArrays = Load("unlockLevelsArrays", 2, 1);
	public static int[] lastPlayedLevel = Load("lastPlayedLevel", 2, 0);
	/// <summary>
	/// Stars won in each level of episodes 1 and 2.
	/// </summary>
	public static int[] starsAgainstLevel = Load("starsAgainstLevel", 36, 0);
	public static int[] starsAgainstLevel1 = Load("starsAgainstLevel1", 36, 0);

	public static void Save()
	{
		PlayerPrefs.SetInt("accelerometerFactor", accelerometerFactor);
		PlayerPrefs.SetInt("resolution", resolution);
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		Store("unlockLevelsArrays", unlockLevelsArrays);
		Store("lastPlayedLevel", lastPlayedLevel);
		Store("starsAgainstLevel", starsAgainstLevel);
		Store("starsAgainstLevel1", starsAgainstLevel1);
		PlayerPrefs.Save();
	}

	private static int[] Load(string key, int count, int defaultValue)
	{
		var values = new int[count];
		for (int i = 0; i < count; i++)
			values[i] = PlayerPrefs.GetInt(key + i, defaultValue);
		return values;
	}

	private static void Store(string key, int[] values)
	{
		for (int i = 0; i < values.Length; i++)
			PlayerPrefs.SetInt(key + i, values[i]);
	}
}
