/*
 * Acts as a persistent singleton that forwards purchases and custom events to both Unity Analytics
 * and the Google Analytics client, starting Unity Analytics in Start with the configured app id.
 */
using System.Collections.Generic;
using GoogleAnalytics;
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
	public string unityAnalyticsAppId = "YOUR_UNITY_ANALYTICS_APP_ID";

	private void Start()
	{
		UnityEngine.Cloud.Analytics.UnityAnalytics.StartSDK(unityAnalyticsAppId);
	}

	public void Transaction(string productId, decimal amount, string currency, float shipping = 0f, float tax = 0f)
	{
		UnityEngine.Cloud.Analytics.UnityAnalytics.Transaction(productId, amount, currency);
		// The product id doubles as the transaction id, and the decimal amount is narrowed to
		// float.
		Client.SendTransactionHit(productId, productId, currency, (float)amount, shipping, tax);
	}

	public void SendEventHit(string category, string action, string label = "", int val = 1)
	{
		// The label becomes the single key of the event data and maps to val.
		UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent(action, new Dictionary<string, object> { { label, val } });
		Client.SendEventHit(category, action, label, val);
	}
}
