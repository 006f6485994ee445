using System;

/// <summary>
/// What GlobalAdManager's ad providers offer: banners, interstitials and rewarded videos.
/// </summary>
public interface AdProviderInterface
{
	bool hasBanner();

	void showBanner(string bannerAlignment, Action onClickAction);

	void hideBanner();

	bool hasInterstitial();

	void showInterstitial(Action onClick, Action onClose);

	bool hasVideo(string placement);

	void showVideo(string placement, Action onRewardAction);
}
