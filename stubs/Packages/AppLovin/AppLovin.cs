// Stand-in for the AppLovin SDK: ads load at once; events go by SendMessage to the listener object.
using UnityEngine;

public static class AppLovin
{
	static string listenerName;
	static bool interstitialLoaded;
	static bool rewardedLoaded;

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
		interstitialLoaded = true;
		Send("LOADEDINTER");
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
		rewardedLoaded = true;
		Send("LOADEDREWARDED");
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewardedLoaded;
	}

	public static void ShowRewardedInterstitial()
	{
		rewardedLoaded = false;
		Send("DISPLAYEDREWARDED");
		Send("REWARDAPPROVED");
		Send("HIDDENREWARDED");
	}

	static void Send(string code)
	{
		Debug.Log("AppLovin: " + code);
		GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
		if (listener != null)
			listener.SendMessage("onAppLovinEventReceived", code);
	}
}
