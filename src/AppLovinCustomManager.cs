using UnityEngine;
using System.Collections;
using System;

public class AppLovinCustomManager : PersistentLocalSingleton<AppLovinCustomManager>, AdProviderInterface
{
	#region Game Events

	protected override void CustomStart ()
	{
		base.CustomStart ();

		// In the editor the SDK is never set up, and hasInterstitial and hasVideo then always
		// return false.
		if (Application.isEditor)
			return;

		Debug.Log ("[AppLovinCustomManager]: AppLovinCustomManager Init!");
		
		// Tell the AppLovin SDK to send event
		AppLovin.SetUnityAdListener (this.gameObject.name);
		
		// Call this before initializing the SDK
		AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
		
		// Then initialize the SDK
		AppLovin.InitializeSdk ();
		
		// Preload the initial ads for presentation later
		AppLovin.LoadRewardedInterstitial ();
		AppLovin.PreloadInterstitial ();
	}

	//AppLovin events
	public void onAppLovinEventReceived (string ev)
	{
		// An ad was successfully loaded and ready to be displayed
		if (ev.Contains ("LOADEDINTER")) {
			Debug.Log ("[AppLovinCustomManager]: An interstitial ad was successfully loaded.");
		}
		
		if (ev.Contains ("LOADINTERFAILED")) {
			Debug.Log ("[AppLovinCustomManager]: The SDK failed to load an interstitial.");
			// A failed interstitial load is retried after 5 seconds, and again after each further
			// failure.
			StartCoroutine (ExecuteAfterTime (5.0f, () => AppLovin.PreloadInterstitial ()));
		}

		// An ad was successfully loaded and ready to be displayed
		if (ev.Contains ("LOADEDREWARDED")) {
			Debug.Log ("[AppLovinCustomManager]: A rewarded video was successfully loaded.");
		}
		
		if (ev.Contains ("LOADREWARDEDFAILED")) {
			Debug.Log ("[AppLovinCustomManager]: A rewarded video failed to load.");
			StartCoroutine (ExecuteAfterTime (5.0f, () => AppLovin.LoadRewardedInterstitial ()));
		}
		
		// An ad was shown. Pause the game.
		if (ev.Contains ("DISPLAYEDINTER")) {
			Debug.Log ("[AppLovinCustomManager]: An ad was shown.  Pause the game.");
		}
		
		// Ad ad was closed. Resume the game.
		// If you're using PreloadInterstitial/ShowInterstitial, make sure to call PreloadInterstitial here
		// to preload the next interstitial.
		if (ev.Contains ("HIDDENINTER")) {
			Debug.Log ("[AppLovinCustomManager]: Ad ad was closed.  Resume the game.");
			// Fire the pending close callbacks before preloading, so the next interstitial loads
			// after the current one is handled.
			onInterstitialAdEnd();
			AppLovin.PreloadInterstitial ();
		}
		
		// A rewarded video was shown. Pause the game.
		if (ev.Contains ("DISPLAYEDREWARDED")) {
			Debug.Log ("[AppLovinCustomManager]: A rewarded video was displayed to the user. Pause the game.");
		}
		
		// A rewarded video was closed.  Preload the next video.
		if (ev.Contains ("HIDDENREWARDED")) {
			Debug.Log ("[AppLovinCustomManager]: A rewarded video was closed.  Preload the next rewarded video.");
			AppLovin.LoadRewardedInterstitial ();
		}
		
		// The user clicked on an ad. He will be taken out of the application momentarily.
		if (ev.Contains ("CLICKED")) {
			Debug.Log ("[AppLovinCustomManager]: An ad was clicked by the user. This means the user will be leaving your application soon.");
		}

		// The rewarded video has ended and the user should be rewarded.
		if (ev.Contains ("REWARDAPPROVED")) {
			Debug.Log ("[AppLovinCustomManager]: The AppLovin servers have validated the user's reward.");
			// Rewards are granted only on server approval. A close with no approval calls no
			// reward callback.
			onVideoAdEnd();
		}
		
		// The rewarded video has ended, but the reward was rejected by the server.
		// This means that either you (developer) or your user tried to cheat (or to
		// put it a little more lightly, he didn't have his audio turned on).
		if (ev.Contains ("REWARDREJECTED")) {
			Debug.Log ("[AppLovinCustomManager]: The AppLovin servers have rejected the user's reward. This user is most likely fraudulent.");
		}
		
		// The AppLovin servers could not be reached.
		if (ev.Contains ("REWARDTIMEOUT")) {
			Debug.Log ("[AppLovinCustomManager]: The AppLovin servers could not be reached.");
		}
		
		if (ev.Contains ("USERCLOSEDEARLY")) {
			// Nothing here takes back a reward already granted when the user closes early.
			Debug.Log ("[AppLovinCustomManager]: The user has closed the ad before reaching the end of playback. You may wish to cancel a previously granted reward since REWARDAPPROVED might be received before USERCLOSEDEARLY.");
		}
		
		// Checked after REWARDAPPROVED, which is only a substring match and does not contain this
		// event name.
		if (ev.Contains ("REWARDINFOAPPROVED")) {
			Debug.Log ("[AppLovinCustomManager]: This event is sent along with REWARDAPPROVED and contains the amount and name of the currency.");
		}
	}

	// Helper methods
	IEnumerator ExecuteAfterTime (float time, Action endCallback)
	{
		yield return new WaitForSeconds (time);
		endCallback ();
	}

	#endregion

	#region AdProvider

	public bool hasBanner ()
	{
		return false;
	}

	public void showBanner (string bannerAlignment, Action onClickAction)
	{

	}

	public void hideBanner ()
	{
	}

	/// <summary>
	/// Starts as an empty delegate so it can be invoked while no show is pending.
	/// </summary>
	private Action onInterstitialAdEnd = delegate {
	};

	public bool hasInterstitial ()
	{
		return !Application.isEditor && AppLovin.HasPreloadedInterstitial ();
	}

	public void showInterstitial (Action onClick = null, Action onClose = null)
	{
		if (hasInterstitial ()) {

			Action onEnd = null;
			// The handler removes itself on first call, so onClose runs once per show.
			onEnd = () => {
				Debug.Log ("Get interstitial callback!");
				onInterstitialAdEnd -= onEnd;
				if (onClose != null) {
					onClose ();
				}
			};
			onInterstitialAdEnd += onEnd;
			// If no interstitial is ready, nothing is shown and onClose is never called.
			AppLovin.ShowInterstitial ();
		}
	}

	private Action onVideoAdEnd = delegate {
	};

	public bool hasVideo (string placement = "")
	{
		return !Application.isEditor && AppLovin.IsIncentInterstitialReady ();
	}

	public void showVideo (string placement = "", Action onRewardAction = null)
	{
		print ("Show video " + hasVideo (placement));
		if (hasVideo (placement)) {
			Action onReward = null;
			// The handler removes itself once the reward arrives, so each show grants
			// onRewardAction at most once.
			onReward = () => {
				Debug.Log ("Get reward callback!");
				onVideoAdEnd -= onReward;
				if (onRewardAction != null) {
					onRewardAction ();
				}
			};
			// A new show first drops a handler left by a video whose reward never came.
			onVideoAdEnd = delegate {
			};
			onVideoAdEnd += onReward;
			// The placement argument is ignored, and the SDK shows its single preloaded rewarded
			// video.
			AppLovin.ShowRewardedInterstitial ();
		}
	}

	#endregion
	
}
