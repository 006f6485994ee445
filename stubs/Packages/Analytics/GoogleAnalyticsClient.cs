// Stand-in for the Google Analytics client: logs each hit and keeps it.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleAnalytics
{
	public static class Client
	{
		public static List<string> hits = new List<string>();

		public static void SendTransactionHit(string transactionId, string affiliation, string currency, float revenue, float shipping, float tax)
		{
			Hit("Transaction " + transactionId + " " + affiliation + " " + currency + " " + revenue + " " + shipping + " " + tax);
		}

		public static void SendEventHit(string category, string action, string label, int value)
		{
			Hit("Event " + category + " " + action + " " + label + " " + value);
		}

		static void Hit(string text)
		{
			// No hit reaches Google Analytics, and each is only logged and kept in hits.
			Debug.Log("Google Analytics: " + text);
			hits.Add(text);
		}
	}
}
