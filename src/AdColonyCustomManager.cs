/*
 * Implements the ad provider interface without any real ads. Each availability check returns false
 * and each show or hide call does nothing, so callers that check first never display anything.
 */
using UnityEngine;
using System;

public class AdColonyCustomManager : PersistentLocalSingleton<AdColonyCustomManager>, AdProviderInterface
{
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



	public bool hasInterstitial ()
	{
		return false;
	}

	public void showInterstitial (Action onClick, Action onClose)
	{
	}

	public bool hasVideo (string placement)
	{
		return false;
	}

	public void showVideo (string placement, Action onRewardAction)
	{
	}
	#endregion
}
