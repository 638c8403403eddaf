using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Hands the game's analytics events on to GameAnalytics.
/// </summary>
public class GAManager : MonoBehaviour
{
	public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
	{
		GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
	}

	public void LogDesignEvent(string eventId)
	{
		GameAnalytics.NewDesignEvent(eventId);
	}
}
