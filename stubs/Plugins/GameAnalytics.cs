// Stand-in for the GameAnalytics SDK, written from the game's calls: no network; each event is
// written to the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) { Debug.Log("GameAnalytics design: " + eventName); }

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) {
			Debug.Log("GameAnalytics progression: " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
		}
	}
}
