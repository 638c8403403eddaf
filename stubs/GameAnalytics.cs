// Stand-in for the GameAnalytics SDK: nothing is sent; each event is printed as one line.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Start
	}

	public static class GameAnalytics
	{
		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log(string.Format("GameAnalytics progression {0} {1} {2} {3} {4}", status, progression01, progression02, progression03, score));
		}

		public static void NewDesignEvent(string eventId)
		{
			Debug.Log("GameAnalytics design " + eventId);
		}
	}
}
