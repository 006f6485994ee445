// Rules of the outside services as the game uses them: Unity Ads results, AppLovin events, store purchases.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Cloud.Analytics;
using Xunit;

/// <summary>
/// Drives the ad, reward and store services through test switches and checks how the game reacts.
/// Unity Ads results map to result callbacks, AppLovin events map to close and reward callbacks,
/// and purchases map to unlocks, flags and analytics hits.
/// </summary>
public class ServiceTests : GameTest
{
	[Theory]
	[InlineData(ShowResult.Finished, true, "finished complete ")]
	[InlineData(ShowResult.Skipped, true, "skipped complete ")]
	[InlineData(ShowResult.Failed, true, "failed complete ")]
	[InlineData(ShowResult.Finished, false, "")]
	public void UnityAdsRunTheResultsCallbackThenRestoreTouchAndMusic(ShowResult result, bool ready, string expected)
	{
		Load("GameScene");
		Do("wait 1");
		// When ads are ready, the matching result callback runs, then the complete one. When they
		// are not ready, none run and the music stays as it was, and in both cases touch is back
		// on.
		Advertisement.testResult = result;
		Advertisement.isInitialized = ready;
		AudioController.PlayMusic("GameMusic");
		string ran = "";
		UnityAdsManager.Instance.ShowAds(() => ran += "finished ", () => ran += "skipped ", () => ran += "failed ", () => ran += "complete ");
		Assert.Equal(expected, ran);
		Assert.True(Find("UI Root/Camera").GetComponent<UICamera>().enabled);
		Assert.Equal(ready ? "AmbianceMusic1" : "GameMusic", AudioController.music);
	}

	[Fact]
	public void AppLovinClosesAnInterstitialOnceAndRewardsOnlyWhenApproved()
	{
		Load("AdTest");
		Do("wait 1.1");
		AppLovinCustomManager appLovin = Find("AppLovinCustomManager").GetComponent<AppLovinCustomManager>();
		int closed = 0, rewarded = 0;
		appLovin.showInterstitial(null, () => closed++);
		appLovin.onAppLovinEventReceived("HIDDENINTER");
		Assert.Equal(1, closed);
		appLovin.showVideo("", () => rewarded++);
		string log = Log;
		// InRange checks the log order: the reward callback is logged after the approval and
		// before the hidden event.
		Assert.InRange(log.IndexOf("Get reward callback!"), log.IndexOf("AppLovin: REWARDAPPROVED"), log.IndexOf("AppLovin: HIDDENREWARDED"));
		// The extra approval event leaves the count at one, so the reward is paid once.
		appLovin.onAppLovinEventReceived("REWARDAPPROVED");
		Assert.Equal(1, rewarded);
		Do("wait 1.1");
		appLovin.showVideo("", () => rewarded += 10);
		Assert.Equal(11, rewarded);
		// Hidden and rejected events arriving after a reward add nothing.
		appLovin.onAppLovinEventReceived("HIDDENREWARDED");
		appLovin.onAppLovinEventReceived("REWARDREJECTED");
		Assert.Equal(11, rewarded);
		// A rejected result skips the +100, while the approved run adds 1000, for 1011 in all.
		AppLovin.testRewardResult = "REWARDREJECTED";
		Do("wait 1.1");
		appLovin.showVideo("", () => rewarded += 100);
		AppLovin.testRewardResult = "REWARDAPPROVED";
		Do("wait 1.1");
		appLovin.showVideo("", () => rewarded += 1000);
		Assert.Equal(1011, rewarded);
	}

	[Fact]
	public void UnlockAllIsBoughtOnlyWhenPaidAndOnlyOnYes()
	{
		Load("GameScene");
		StoreManager.Instance.buyUnlockLevels();
		// Declining the prompt starts no purchase.
		Do("click No");
		Assert.DoesNotContain("Unibill: purchase", Log);
		// A paid purchase on Yes unlocks level (2, 9), turns ads off, marks the user type and logs
		// the transaction.
		Unibiller.PayNextPurchaseForTest();
		int paid = Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.example.parking.unlocklevels"));
		StoreManager.Instance.buyUnlockLevels();
		Do("click Yes");
		Assert.Equal(paid + 1, Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.example.parking.unlocklevels")));
		Assert.True(Data.isLevelActive(2, 9));
		Assert.False(Data.persistentObject.isShowingAds);
		Assert.True(Data.persistentObject.analyticsUserType);
		Assert.Contains("Transaction PurchaseUnlockLevels 1.99 USD", UnityAnalytics.hits);
		Assert.False(Shown("FailedTransactionPanel"));
		Data.persistentObject.diamonds = 2;
		// An unpaid diamond pack leaves the diamonds unchanged and opens the failure panel.
		StoreManager.Instance.buyDiamondPack(0, 5);
		Do("wait 1");
		Assert.Equal(2, Data.persistentObject.diamonds);
		Assert.True(Shown("FailedTransactionPanel"));
	}
}
