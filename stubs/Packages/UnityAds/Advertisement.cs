// Stand-in for Unity Ads: an ad is ready a second after Initialize and again a second after each Show (it loads); a show answers at once.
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
		// Game time at which the next ad has loaded.
		static float readyAt;

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads: Initialize " + appId + (testMode ? " (test mode)" : ""));
			isInitialized = true;
			readyAt = Time.time + 1f;
		}

		public static bool isReady()
		{
			return isInitialized && Time.time >= readyAt;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads: Show " + (zoneId ?? "default zone") + " -> " + testResult);
			readyAt = Time.time + 1f;
			if (options != null && options.resultCallback != null)
				options.resultCallback(testResult);
		}
	}
}
