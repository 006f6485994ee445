// Stand-in for the AdMob plugin: ads load at once and are reported through its named events.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

public enum GoogleGender { Unknown, Male, Female }

public enum GADBannerSize { BANNER, SMART_BANNER, IAB_MRECT, IAB_BANNER, IAB_LEADERBOARD }

public static class GoogleMobileAd
{
	static Dictionary<string, Action<CEvent>> listeners = new Dictionary<string, Action<CEvent>>();

	// Sets the plugin up afresh: listeners of an earlier set-up are dropped.
	public static void Init()
	{
		listeners.Clear();
		Debug.Log("AdMob: Init");
	}

	public static void SetGender(GoogleGender gender)
	{
		Debug.Log("AdMob: SetGender " + gender);
	}

	public static void AddKeyword(string keyword)
	{
		Debug.Log("AdMob: AddKeyword " + keyword);
	}

	public static void AddTestDevice(string deviceId)
	{
		Debug.Log("AdMob: AddTestDevice " + deviceId);
	}

	public static void addEventListener(string eventName, Action<CEvent> listener)
	{
		Action<CEvent> list;
		listeners.TryGetValue(eventName, out list);
		listeners[eventName] = list + listener;
	}

	public static void LoadInterstitialAd()
	{
		// The loaded event fires inside this call, before it returns, with no request made,
		// whereas the real plugin loads over the network and reports later.
		Dispatch("on_interstitial_ad_loaded");
	}

	public static void ShowInterstitialAd()
	{
		Dispatch("on_interstitial_ad_opened");
		Dispatch("on_interstitial_ad_closed");
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log("AdMob: CreateAdBanner " + anchor + " " + size);
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		Dispatch("on_banner_ad_loaded");
		return banner;
	}

	static void Dispatch(string eventName)
	{
		Debug.Log("AdMob: " + eventName);
		Action<CEvent> list;
		if (listeners.TryGetValue(eventName, out list) && list != null)
			list(new CEvent(eventName));
	}
}
