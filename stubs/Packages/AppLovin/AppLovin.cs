// Stand-in for the AppLovin SDK: an ad loads in a second, a watched video is approved unless a test says otherwise; events go by SendMessage to the listener object.
using System.Collections;
using UnityEngine;

public static class AppLovin
{
	static string listenerName;
	static bool interstitialLoaded;
	static bool rewardedLoaded;

	// What the servers answer for a watched rewarded video; a test may set REWARDREJECTED or REWARDTIMEOUT.
	public static string testRewardResult = "REWARDAPPROVED";

	public static void SetUnityAdListener(string gameObjectName)
	{
		listenerName = gameObjectName;
	}

	public static void SetSdkKey(string sdkKey)
	{
		Debug.Log("AppLovin: SetSdkKey " + sdkKey);
	}

	public static void InitializeSdk()
	{
		Debug.Log("AppLovin: InitializeSdk");
	}

	public static void PreloadInterstitial()
	{
		Load(false);
	}

	public static bool HasPreloadedInterstitial()
	{
		return interstitialLoaded;
	}

	public static void ShowInterstitial()
	{
		interstitialLoaded = false;
		Send("DISPLAYEDINTER");
		Send("HIDDENINTER");
	}

	public static void LoadRewardedInterstitial()
	{
		Load(true);
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewardedLoaded;
	}

	public static void ShowRewardedInterstitial()
	{
		rewardedLoaded = false;
		Send("DISPLAYEDREWARDED");
		Send(testRewardResult);
		Send("HIDDENREWARDED");
	}

	// The load runs on the listener's clock, so nothing loads before SetUnityAdListener.
	static void Load(bool rewarded)
	{
		GameObject listener = Listener();
		if (listener != null)
			listener.GetComponent<MonoBehaviour>().StartCoroutine(Loading(rewarded));
	}

	static IEnumerator Loading(bool rewarded)
	{
		yield return new WaitForSeconds(1f);
		if (rewarded)
			rewardedLoaded = true;
		else
			interstitialLoaded = true;
		Send(rewarded ? "LOADEDREWARDED" : "LOADEDINTER");
	}

	static GameObject Listener()
	{
		return listenerName == null ? null : GameObject.Find(listenerName);
	}

	static void Send(string code)
	{
		Debug.Log("AppLovin: " + code);
		GameObject listener = Listener();
		if (listener != null)
			listener.SendMessage("onAppLovinEventReceived", code);
	}
}
