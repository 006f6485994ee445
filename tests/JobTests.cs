// One test a job of the program, played through the example's scenes as a player does.
using System.Linq;
using System.Text.RegularExpressions;
using GoogleAnalytics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class JobTests : GameTest
{
	[Theory]
	[InlineData("Preloader", 1.4f)]
	[InlineData("Preloader1", 0.9f)]
	public void StartPlaysTheIntroThenTheTransitionToTheTitle(string scene, float intro)
	{
		// Each scene's intro runs for its own time; after it come the Loading cover, GameScene's
		// title under the cover and the cover's removal, each checked just after its moment.
		Load(scene);
		Do("wait " + intro);
		Assert.Equal(scene, Engine.CurrentScene);
		Assert.False(Shown("Loading"));
		Do("wait 0.9");
		Assert.True(Shown("Loading"));
		Do("wait 0.7");
		Assert.Equal("GameScene", Engine.CurrentScene);
		Assert.True(Shown("PlayButton"));
		Assert.True(Shown("Dot2"));
		Do("wait 1");
		Assert.False(Shown("Loading"));
	}

	[Fact]
	public void NavigationChangesScreensPanelsAndAsksOnceToRate()
	{
		Load("GameScene");
		Do("click SettingsButton", "wait 0.5");
		Assert.True(Shown("SettingsPanel"));
		Assert.False(Shown("MenuPanel"));
		// SettingsButton is clicked 0.3 s into the change to the level screen, so the touch is
		// dropped and logged, and the levels panel is what shows.
		Do("click SettingsCloseButton", "wait 0.5", "click PlayButton", "wait 0.3", "click SettingsButton", "wait 2");
		Assert.Contains("touch dropped", Log);
		Assert.True(Shown("LevelsPanel"));
		Assert.False(Shown("title"));
		Do("click BackButton", "wait 2");
		Assert.True(Shown("MenuPanel"));
		Assert.Null(NativeDialog.Current);
		// The first Play shows no dialog and the second asks for a rating; once Rate has opened
		// the store page, a further round shows none.
		Do("click PlayButton", "wait 2");
		Assert.Equal("Rate this game", NativeDialog.Current.title);
		Do("click Rate", "click BackButton", "wait 2", "click PlayButton", "wait 2", "click BackButton", "wait 2");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.parking", Log);
		Assert.Null(NativeDialog.Current);
	}

	[Fact]
	public void LevelSelectShowsChaptersAndUnlocksByAdOrPurchase()
	{
		Load("GameScene");
		Data.levelComplete(2);
		Do("click PlayButton", "wait 2");
		// Level 0 finished with two stars shows Star1 but not Star2 and opens level 1; level 2 is
		// locked, and its label counts from one.
		Assert.True(Shown("element00/Unlocked/Star1"));
		Assert.False(Shown("element00/Unlocked/Star2"));
		Assert.True(Shown("element01/Unlocked"));
		Assert.Equal("LEVEL-03", Text("element02/Label"));
		Assert.True(Shown("element02/ChaseIcon"));
		Assert.True(Shown("element02/AdLock"));
		Assert.False(Shown("element02/Unlocked"));
		// With ads not initialized, the ad lock turns into a plain lock within 0.1 s; with ads
		// back, clicking plays the ad, which the test setup makes finish, and that opens the
		// level.
		Advertisement.isInitialized = false;
		Do("wait 0.1");
		Assert.True(Shown("element02/Lock"));
		Assert.False(Shown("element02/AdLock"));
		Advertisement.isInitialized = true;
		Do("click element02");
		Assert.True(Shown("element02/Unlocked"));
		// The next level shows a plain lock at first and the ad lock a second later.
		Assert.True(Shown("element03/Lock"));
		Do("wait 1");
		Assert.True(Shown("element03/AdLock"));
		Do("click NextChapterButton", "wait 1");
		Assert.Equal("CHAPTER: 2", Text("PackLabel"));
		Assert.True(Shown("BadgeOn"));
		Assert.False(Shown("BadgeOff"));
		Do("click UnlockAllButton");
		Assert.Equal("Unlock all levels for $1.99", NativeDialog.Current.message);
		// No purchase was paid for, so Yes ends in the failed-transaction panel and chapter 2
		// stays locked, while level 2 still opens its garage.
		Do("click Yes", "wait 1");
		Assert.True(Shown("FailedTransactionPanel"));
		Assert.False(Data.isLevelActive(1, 0));
		Do("click FailedCloseButton", "wait 1", "click PrevChapterButton", "wait 1", "click element02", "wait 2");
		Assert.True(Shown("garage"));
	}

	[Fact]
	public void GarageShowsTheLevelsCarsAndBuysWithDiamonds()
	{
		Load("GameScene");
		// ToGarage unlocks every level; level 1's intro names the delivery vans, and the garage
		// spawns highway traffic and turns the turntable.
		ToGarage(1);
		Assert.Equal("Delivery vans", Text("IntroTitleLabel"));
		Assert.True(Shown("CarSpawner/HighwayCar(Clone)"));
		Do("click IntroOkButton", "wait 1");
		Assert.True(Shown("Van"));
		Assert.NotEqual(0f, Find("Turntable").transform.eulerAngles.y);
		Assert.False(Shown("LeftButton"));
		Do("click RightButton");
		Assert.True(Shown("Pickup"));
		Assert.Equal("Buy for 2", Text("BuyLabel"));
		// On the first car the left arrow is hidden; the next car costs 2, Next with it unbought
		// stays in the garage, and Buy with no diamonds opens the store.
		Do("click NextButton", "wait 2");
		Assert.True(Shown("GaragePanel"));
		Do("click BuyButton", "wait 1");
		Assert.True(Shown("StorePanel"));
		Data.persistentObject.diamonds = 5;
		Do("click StoreCloseButton", "wait 1", "click BuyButton");
		// With 5 diamonds the purchase leaves 5 − 2 = 3 and hides the Buy button.
		Assert.Equal(3, Data.persistentObject.diamonds);
		Assert.False(Shown("BuyButton"));
		Do("click NextButton", "wait 2");
		// Level 1 is shown as Mission 2, with the bought pickup as the player's car.
		Assert.Equal("Chapter 1   Mission 2", Text("IntroTitleLabel"));
		Assert.True(Shown("PlayerCar/Pickup"));
	}

	[Fact]
	public void PlayRunsTheClockPedalsCheckpointAndParkingBar()
	{
		Load("GameScene");
		StartLevel(0);
		// The level clock counts down from 90 s and a little time has run, hence the 01:29 prefix.
		Assert.StartsWith("01:29", Text("TimeLabel"));
		Assert.True(Shown("Star0"));
		Do("press ThrottleButton", "wait 2.5", "release", "press BrakeButton", "wait 0.5");
		// Half a second into braking, the brake lights are on, CheckPoint0 is gone and the parking
		// place is highlighted.
		Assert.True(Shown("CarBrakeLights"));
		Assert.False(Shown("CheckPoint0"));
		Assert.True(Shown("ParkingPlace1/Focus"));
		Do("wait 1", "release", "wait 0.5");
		Assert.True(Shown("ParkingBar"));
		Assert.True(Shown("CountDown"));
		Assert.Equal("Wait for 5 seconds", Text("TimerLabel"));
		string clock = Text("TimeLabel");
		// While the car waits on its spot, the level clock stands still and the parking countdown
		// goes from 5 to 3 over 2 s.
		Do("wait 2");
		Assert.Equal(clock, Text("TimeLabel"));
		Assert.Equal("Wait for 3 seconds", Text("TimerLabel"));
	}

	[Fact]
	public void WinShowsTheCompletePanelAndContinueGoesToTheNextGarage()
	{
		Load("GameScene");
		StartLevel(0);
		Park();
		Do("wait 1");
		Assert.Equal("Chapter 1", Text("ChapterLabel"));
		Assert.Equal("Mission 1", Text("MissionLabel"));
		Assert.Equal("Target Time 00:30:00", Text("TargetTimeLabel"));
		Assert.True(Shown("CompleteStar2"));
		Assert.True(Shown("ContinueButton"));
		Assert.Equal(3, Data.persistentObject.starsLevels[0]);
		// Continue moves currentLevelNormal to 1 and opens level 1's garage intro.
		Do("click ContinueButton", "wait 2");
		Assert.Equal("Delivery vans", Text("IntroTitleLabel"));
		Assert.Equal(1, Data.currentLevelNormal);
		Do("click IntroOkButton", "wait 1", "click NextButton", "wait 2", "click IntroOkButton", "wait 1");
		for (int i = 0; i < 14; i++) {
			// Before restart i the count of interstitials is i / 7: 0 through the first seven
			// restarts, 1 after the seventh and 2 after the fourteenth, so one ad every seventh
			// restart.
			Assert.Equal(i / 7, Regex.Matches(Log, "AdMob: on_interstitial_ad_opened").Count);
			Do("click PauseButton", "wait 0.5", "click RestartButton", "wait 2");
			Assert.Equal("Chapter 1   Mission 2", Text("IntroTitleLabel"));
			Do("click IntroOkButton", "wait 1");
		}
		Assert.Equal(2, Regex.Matches(Log, "AdMob: on_interstitial_ad_opened").Count);
	}

	/// <summary>
	/// Level 0 runs past its 90 s clock, and the same steer-and-throttle drive ends as Busted on
	/// level 2 and Cargo Dropped on level 1, each with its own reason panel.
	/// </summary>
	[Theory]
	[InlineData(0, "wait 91", "Time over", "FailReason1")]
	[InlineData(2, "press SteeringWheel|move 60 187|press ThrottleButton|wait 5", "Busted", "FailReason2")]
	[InlineData(1, "press SteeringWheel|move 60 187|press ThrottleButton|wait 5", "Cargo Dropped", "FailReason3")]
	public void FailOffersToContinueThenShowsTheReason(int level, string play, string title, string reason)
	{
		Load("GameScene");
		StartLevel(level);
		// The play string is split on '|' into commands; in the steering cases the two releases
		// let go of the wheel and the throttle.
		Do(play.Split('|'));
		Do("release", "release", "wait 1");
		Assert.Equal(title, Text("HitTitleLabel"));
		Assert.True(Shown("ContinueFreeButton"));
		Do("click AbandonButton", "wait 1");
		Assert.Contains("CustomEvent Abandon Abandon=1", UnityAnalytics.hits);
		Assert.True(Shown(reason));
		// Exactly one FailReason object is active, the one for this failure.
		Assert.Single(Engine.Objects, o => o.activeInHierarchy && o.name.StartsWith("FailReason"));
		Do("click MenuButton", "wait 2");
		Assert.True(Shown("LevelsPanel"));
	}

	[Fact]
	public void StoreSellsDiamondsForAnAdOrMoney()
	{
		Load("GameScene");
		Do("click StoreButton", "wait 1");
		Assert.Equal("Free", Text("StoreItem0/Price"));
		Assert.Equal("5x", Text("StoreItem1/Diamonds"));
		Assert.Equal("$0.99", Text("StoreItem1/Price"));
		Assert.True(Shown("RemoveAdsLabel"));
		// Item 0 costs only an ad and gives one diamond, while item 1 fails because nothing was
		// paid.
		Do("click StoreItem0");
		Assert.Equal("1", Text("CurrencyPanelLabel"));
		Do("click StoreItem1", "wait 1");
		Assert.True(Shown("FailedTransactionPanel"));
		Do("click FailedCloseButton", "wait 1");
		// With the next purchase paid, item 2 takes the diamonds from 1 to 31 and removes ads,
		// hiding their label and the skip button.
		Unibiller.PayNextPurchaseForTest();
		Do("click StoreItem2");
		Assert.Equal("31", Text("CurrencyPanelLabel"));
		Assert.False(Shown("RemoveAdsLabel"));
		Assert.False(Shown("SkipAdsButton"));
	}

	[Fact]
	public void SettingsSetVolumesResetProgressAndRestorePurchases()
	{
		Load("GameScene");
		Do("click SettingsButton", "wait 1", "click MusicToggle");
		// Music off sets its category to 0.01 rather than 0 and leaves Sound at 1; each toggle
		// acts on its own category only.
		Assert.Equal(0.01f, AudioController.categoryVolumes["Music"]);
		Assert.Equal(1f, AudioController.categoryVolumes["Sound"]);
		Do("click SoundToggle", "click MusicToggle");
		Assert.Equal(1f, AudioController.categoryVolumes["Music"]);
		Assert.Equal(0.01f, AudioController.categoryVolumes["Sound"]);
		Unibiller.PayNextPurchaseForTest();
		StoreManager.Instance.buyUnlockLevels();
		// Yes confirms the paid unlock-all; the reset locks level 5 again, and restoring purchases
		// opens it.
		Do("click Yes", "click ResetProgressButton");
		Assert.False(Data.isLevelActive(0, 5));
		Do("click RestorePurchasesButton");
		Assert.True(Data.isLevelActive(0, 5));
	}

	[Fact]
	public void ProgressAndSettingsAreKeptBetweenRuns()
	{
		Load("GameScene");
		// The run ends with a pause and no quit, yet the free diamond and the sound setting are
		// back after the relaunch.
		Do("click StoreButton", "wait 1", "click StoreItem0", "click StoreCloseButton", "wait 1", "click SettingsButton", "wait 1", "click SoundToggle", "pause");
		Relaunch();
		Do("click SettingsButton", "wait 1");
		Assert.False(Find("SoundToggle").GetComponent<UIToggle>().value);
		Assert.True(Find("MusicToggle").GetComponent<UIToggle>().value);
		Assert.Equal(0.01f, AudioController.categoryVolumes["Sound"]);
		Assert.Equal(1, Data.persistentObject.diamonds);
	}

	[Fact]
	public void CreditsAndMoreGamesOpenTheirPagesPerPlatform()
	{
		Load("GameScene");
		Assert.False(Shown("CobrandButton"));
		Do("click CreditsButton", "wait 1", "click Game1Button", "click WebsiteButton", "click CreditsMoreGamesButton", "click CreditsCloseButton", "wait 1", "click MoreGamesButton");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.gametwo", Log);
		// Carriage returns are dropped and the match ends at a newline, so the website URL must be
		// logged with nothing after it.
		Assert.Contains("OpenURL: http://www.studio.example\n", Log.Replace("\r", ""));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Calnenia", Log);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=ExampleStudio", Log);
		// The Amazon build shows Game0Button but not Game1Button.
		Relaunch("Amazon");
		Do("click CreditsButton", "wait 1");
		Assert.True(Shown("Game0Button"));
		Assert.False(Shown("Game1Button"));
		Relaunch("Web", "y8");
		Assert.Equal("logo_Y8", Find("CobrandButton").GetComponent<UISprite>().spriteName);
		Do("click CobrandButton", "click MoreGamesButton");
		// On the web, links go through ExternalEval instead of OpenURL, and the y8 cobrand brings
		// its own logo button.
		Assert.Contains("ExternalEval: window.location='http://www.y8.com/';", Log);
		Assert.Contains("ExternalEval: window.location='http://www.studio.example/games?utm_campaign=parking", Log);
	}

	[Fact]
	public void AdTestListsTheProvidersAndShowsTheirAds()
	{
		Load("AdTest");
		Do("wait 1.1");
		// One title per list element, in provider order; the first provider reports an
		// interstitial ready and the second does not.
		Assert.Equal(new[] { "AppLovinCustomManager", "AdColonyCustomManager", "AddAppterManager" },
			Engine.Objects.Where(o => o.name == "Title").Select(o => o.GetComponent<UnityEngine.UI.Text>().text));
		Assert.Equal("TRUE", Find("element00/InterstitialText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("FALSE", Find("element01/InterstitialText").GetComponent<UnityEngine.UI.Text>().text);
		Do("click element00/InterstitialButton", "click element00/VideoButton");
		Assert.Contains("Get interstitial callback!", Log);
		Assert.Contains("Get reward callback!", Log);
		// A shown video reads FALSE until about a second later, when it is ready again.
		Assert.Equal("FALSE", Find("element00/VideoText").GetComponent<UnityEngine.UI.Text>().text);
		Do("wait 1.1");
		Assert.Equal("TRUE", Find("element00/VideoText").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void AnalyticsGetsEventsAndTransactions()
	{
		AndroidNotificationManager.launchNotificationId = 7;
		Load("GameScene");
		Do("click StoreButton", "wait 1", "click StoreItem0");
		Unibiller.PayNextPurchaseForTest();
		Do("click StoreItem1");
		// The launch notification id, 7 here, is appended to the event's parameter name.
		Assert.Contains("CustomEvent OnNotificationIdLoaded OnNotificationIdLoaded7=1", UnityAnalytics.hits);
		Assert.Contains("Event GetDiamondFree GetDiamondFree GetDiamondFree 1", Client.hits);
		Assert.Contains("Transaction PurchaseCoins 0.99 USD", UnityAnalytics.hits);
		Assert.Contains(Client.hits, h => h.StartsWith("Transaction PurchaseCoins PurchaseCoins USD 0.99"));
	}

	[Fact]
	public void NotificationsAreScheduledAtStartPauseAndQuit()
	{
		Load("GameScene");
		var android = AndroidNotificationManager.instance.scheduled;
		Assert.Equal(3, android.Count);
		// Three are scheduled at start, the first a day (86400 s) away.
		Assert.EndsWith("in 86400 s: Your cars are waiting - Come back and park!", android[0]);
		Do("pause", "resume", "pause");
		// Repeated pauses and quits leave three scheduled on each platform, so repeats don't pile
		// up.
		Assert.Equal(3, android.Count);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Do("quit", "quit");
		Assert.Equal(3, android.Count);
		Assert.Equal(3, IOSNotificationController.instance.scheduled.Count);
	}

	[Fact]
	public void WidgetsAndEffectsRunInTheGame()
	{
		Load("GameScene");
		Transform background = Find("Background").transform;
		float scale = background.localScale.x;
		// A taller screen followed by the resize event rescales the background; the height is then
		// put back for the rest of the test.
		Screen.height = 960;
		UICamera.onScreenResize();
		Screen.height = 720;
		Assert.NotEqual(scale, background.localScale.x);
		StartLevel(2);
		Assert.Equal("50.00 FPS", Text("FpsCounter"));
		GameObject spot = Engine.Objects.First(o => o.activeInHierarchy && o.GetComponent<AlphaCollector>() != null);
		// A zero duration sets the alpha at once.
		TweenAlphaCollector.Begin(spot, 0, 0.25f);
		Assert.Equal(0.25f, spot.GetComponent<AlphaCollector>().alpha);
		Do("click ShiftStick", "wait 0.5");
		Assert.Equal("shift4", Find("ShiftStick").GetComponent<UISprite>().spriteName);
		Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && o.name.StartsWith("PoliceIcon"));
		Assert.True(Shown("Semaphore0/Green"));
		LensFlare lamp = Find("Lamp1").GetComponent<LensFlare>();
		float far = lamp.brightness;
		Do("press ThrottleButton", "wait 4", "release");
		// After 4 s of throttle, Lamp1's flare is brighter than at the start and the traffic
		// lights have moved on.
		Assert.True(lamp.brightness > far);
		Assert.True(Shown("Semaphore0/Yellow"));
		Assert.True(Shown("Semaphore2/Red"));
		// PoliceCar0 is ahead and to the right: its icon is up and right of the map's centre.
		Vector3 icon = Engine.Objects.First(o => o.activeInHierarchy && o.name.StartsWith("PoliceIcon")).transform.localPosition;
		Assert.True(icon.x > 0 && icon.y > 0);
		Do("wait 3");
		Assert.True(Shown("Semaphore2/Green"));
		LensFlare red = Find("PoliceCar0/RedFlare").GetComponent<LensFlare>();
		float brightness = red.brightness;
		Do("wait 0.25");
		Assert.NotEqual(brightness, red.brightness);
		// The police car's flares alternate, with blue reading 1 minus red to four decimals.
		Assert.Equal(1 - red.brightness, Find("PoliceCar0/BlueFlare").GetComponent<LensFlare>().brightness, 4);
	}

	[Fact]
	public void CarPickerChangesTheCarAndGoesToTheCity()
	{
		Load("CarPicker");
		Assert.True(Shown("Car0"));
		// ChangeCar shows the next car alone, and Go to City leads to GameScene's title.
		Do("click ChangeCar");
		Assert.True(Shown("Car1"));
		Assert.False(Shown("Car0"));
		Do("click Go to City", "wait 3");
		Assert.Equal("GameScene", Engine.CurrentScene);
		Assert.True(Shown("PlayButton"));
	}
}
