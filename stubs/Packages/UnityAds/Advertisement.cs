// Stand-in for Unity Ads: an ad is always ready once initialized and answers at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static bool isInitialized;
		// What the next shows answer; tests may set another result.
		public static ShowResult testResult = ShowResult.Finished;

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads: Initialize " + appId + (testMode ? " (test mode)" : ""));
			isInitialized = true;
		}

		public static bool isReady()
		{
			return isInitialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads: Show " + (zoneId ?? "default zone") + " -> " + testResult);
			if (options != null && options.resultCallback != null)
				options.resultCallback(testResult);
		}
	}
}
