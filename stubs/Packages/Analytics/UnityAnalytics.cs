// Stand-in for Unity Analytics: logs each hit and keeps it.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static List<string> hits = new List<string>();

		public static void StartSDK(string appId)
		{
			Debug.Log("Unity Analytics: StartSDK " + appId);
		}

		public static void Transaction(string productId, decimal amount, string currency)
		{
			Hit("Transaction " + productId + " " + amount + " " + currency);
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string text = "CustomEvent " + customEventName;
			foreach (KeyValuePair<string, object> pair in eventData)
				text += " " + pair.Key + "=" + pair.Value;
			Hit(text);
		}

		static void Hit(string text)
		{
			// No hit reaches Unity's servers, and each is only logged and kept in hits.
			Debug.Log("Unity Analytics: " + text);
			hits.Add(text);
		}
	}
}
