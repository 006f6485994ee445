/*
 * Runs one interstitial ad and one top-centre banner through the GoogleMobileAd plugin as a
 * persistent singleton. Start initialises the plugin, registers the test devices and all event
 * handlers, requests the first interstitial and creates the banner hidden. A show request that
 * arrives before the interstitial has loaded is held in a flag, and the loaded handler carries it
 * out. Once an interstitial opens, the next one is requested at once. Banner requests either show
 * now or mark the banner to show when it loads, and the remaining handlers only log.
 */
using UnityEngine;

public class AdMobCustomManager : CustomUnitySingletonPersistent<AdMobCustomManager>
{
	private GoogleMobileAdBanner banner1;

	/// <summary>
	/// Set by the loaded handler and cleared by the opened handler, so ShowInterstitialAd shows
	/// only when a fresh ad is waiting.
	/// </summary>
	private bool IsInterstisialsAdReady;

	/// <summary>
	/// Holds a show request made while no interstitial was ready; OnInterstisialsLoaded acts on it
	/// and clears it.
	/// </summary>
	private bool DealyedInterstisialsAd;

	public void log(string message)
	{
		Debug.Log("AdMob Custom Event: " + message);
	}

	public void ShowInterstitialAd()
	{
		if (IsInterstisialsAdReady)
		{
			GoogleMobileAd.ShowInterstitialAd();
		}
		else
		{
			DealyedInterstisialsAd = true;
		}
	}

	/// <summary>
	/// Needs Start to have run, because banner1 is created there.
	/// </summary>
	public void ShowBanner()
	{
		if (banner1.IsLoaded)
		{
			banner1.Show();
		}
		else
		{
			// Keeps the request instead of dropping it, so the banner appears once loading
			// finishes.
			banner1.ShowOnLoad = true;
		}
	}

	public void HideBanner()
	{
		banner1.Hide();
	}

	private void Start()
	{
		GoogleMobileAd.Init();
		GoogleMobileAd.SetGender(GoogleGender.Male);
		GoogleMobileAd.AddKeyword("game");
		string[] testDeviceIds =
		{
			"TEST_DEVICE_ID_1",
			"TEST_DEVICE_ID_2",
			"TEST_DEVICE_ID_3",
			"TEST_DEVICE_ID_4",
			"TEST_DEVICE_ID_5",
			"TEST_DEVICE_ID_6",
			"TEST_DEVICE_ID_7"
		};
		foreach (string testDeviceId in testDeviceIds)
		{
			GoogleMobileAd.AddTestDevice(testDeviceId);
		}
		GoogleMobileAd.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		GoogleMobileAd.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
		GoogleMobileAd.addEventListener("on_interstitial_ad_closed", OnInterstisialsClosed);
		GoogleMobileAd.addEventListener("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);
		GoogleMobileAd.addEventListener("on_interstitial_ad_left_application", OnInterstisialsLeftApplication);
		GoogleMobileAd.addEventListener("on_banner_ad_loaded", OnBannerLoaded);
		GoogleMobileAd.addEventListener("on_banner_ad_opened", OnBannerOpened);
		GoogleMobileAd.addEventListener("on_banner_ad_closed", OnBannerClosed);
		GoogleMobileAd.addEventListener("on_banner_ad_failed_loading", OnBannerFailedLoading);
		GoogleMobileAd.addEventListener("on_banner_ad_left_application", OnBannerLeftApplication);
		// Only the first interstitial is requested here; each later one is requested from
		// OnInterstisialsOpen.
		GoogleMobileAd.LoadInterstitialAd();
		banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
		// The banner stays hidden until ShowBanner asks for it.
		banner1.ShowOnLoad = false;
	}

	private void OnInterstisialsLoaded(UnionAssets.FLE.CEvent e)
	{
		log("OnInterstisialsLoaded " + e);
		IsInterstisialsAdReady = true;
		// Carries out a ShowInterstitialAd call that came in before this ad had loaded.
		if (DealyedInterstisialsAd)
		{
			GoogleMobileAd.ShowInterstitialAd();
			DealyedInterstisialsAd = false;
		}
	}

	private void OnInterstisialsOpen(UnionAssets.FLE.CEvent e)
	{
		log("OnInterstisialsOpen " + e);
		// The ad on screen is used up, so the ready flag drops and a replacement starts loading
		// right away for the next show request.
		IsInterstisialsAdReady = false;
		GoogleMobileAd.LoadInterstitialAd();
	}

	private void OnInterstisialsClosed(UnionAssets.FLE.CEvent e)
	{
		log("OnInterstisialsClosed" + e);
	}

	private void OnInterstisialsFailedLoading(UnionAssets.FLE.CEvent e)
	{
		log("OnInterstisialsFailedLoading " + e);
	}

	private void OnInterstisialsLeftApplication(UnionAssets.FLE.CEvent e)
	{
		log("OnInterstisialsLeftApplication " + e);
	}

	private void OnBannerLoaded(UnionAssets.FLE.CEvent e)
	{
		log("OnBannerLoaded " + e);
	}

	private void OnBannerOpened(UnionAssets.FLE.CEvent e)
	{
		log("OnBannerOpened " + e);
	}

	private void OnBannerClosed(UnionAssets.FLE.CEvent e)
	{
		log("OnBannerClosed " + e);
	}

	private void OnBannerFailedLoading(UnionAssets.FLE.CEvent e)
	{
		log("OnBannerFailedLoading " + e);
	}

	private void OnBannerLeftApplication(UnionAssets.FLE.CEvent e)
	{
		log("OnBannerLeftApplication " + e);
	}
}
