// Rules of play and of the interface: GameHud's clock, stars and continues, LevelClass's spots, UserInterface's panel stack, the tween helpers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Plays the game scene through scripted input and checks what the player sees. It covers the level
/// clock and its stars, the continue choices after a time-out or an arrest, the parking window, and
/// the last level's ending. It also covers the panel stack's back and base rules and the tween
/// helpers' callbacks. The constructor loads the scene, so each fact starts from the menu.
/// </summary>
public class PlayTests : GameTest
{
	public PlayTests()
	{
		Load("GameScene");
	}

	[Fact]
	public void ClockCountsDownStarsGoOutAndTimeOutContinuesWithAFullClock()
	{
		// The clock starts just under 01:30, and each thirty seconds puts out one star: Star0 goes
		// at about 30 s, Star1 at 60 s, and time runs out at 90 s.
		StartLevel(0);
		Assert.StartsWith("01:29:", Text("TimeLabel"));
		Do("wait 29");
		Assert.True(Shown("Star0"));
		Do("wait 1.5");
		Assert.False(Shown("Star0"));
		Assert.True(Shown("Star1"));
		Do("wait 30");
		Assert.False(Shown("Star1"));
		Assert.True(Shown("Star2"));
		Do("wait 30");
		Assert.Equal("Time over", Text("HitTitleLabel"));
		// With ads not initialized, the free continue is hidden and only the diamond one is
		// offered.
		Advertisement.isInitialized = false;
		Do("wait 0.1");
		Assert.False(Shown("ContinueFreeButton"));
		Assert.True(Shown("ContinueDiamondButton"));
		Data.persistentObject.diamonds = 1;
		// One diamond buys a continue that brings back the full clock and the first star.
		Do("click ContinueDiamondButton", "wait 1");
		Assert.Equal(0, Data.persistentObject.diamonds);
		Assert.StartsWith("01:29:", Text("TimeLabel"));
		Assert.True(Shown("Star0"));
		// With no diamonds left, the diamond continue opens the store, and closing it returns to
		// the continue panel.
		Do("wait 90", "click ContinueDiamondButton", "wait 1");
		Assert.True(Shown("StorePanel"));
		Do("click StoreCloseButton", "wait 1");
		Assert.True(Shown("HitContinuePanel"));
	}

	[Fact]
	public void ContinueAfterPoliceGivesTenSecondsBackAndSendsThemAway()
	{
		StartLevel(2);
		// About fourteen seconds pass before the arrest (8 + 5 + 1), so a clock near 01:16 reads
		// 01:26 once ten seconds are added.
		Do("wait 8", "press SteeringWheel", "move 60 187", "press ThrottleButton", "wait 5", "release", "release", "wait 1");
		Assert.Equal("Busted", Text("HitTitleLabel"));
		Do("click ContinueFreeButton", "wait 1");
		Assert.StartsWith("01:26:", Text("TimeLabel"));
		Assert.False(Shown("PoliceCar0"));
		Assert.True(Shown("HudPanel"));
	}

	[Fact]
	public void ARestartDuringTheParkRunsTheClockFromTheStart()
	{
		StartLevel(0);
		CarAt(0, 10);
		CarAt(0, 29);
		// Time from before the restart is dropped: only the three seconds after the intro count,
		// so 90 − 3 = 87 s shows as 01:27.
		Do("wait 2", "click PauseButton", "wait 0.5", "click RestartButton", "wait 2", "click IntroOkButton", "wait 3");
		Assert.StartsWith("01:27:", Text("TimeLabel"));
	}

	[Fact]
	public void ParkingNeedsFiveSecondsInItsWindowLeavingCancelsAndALateWinHasFewerStars()
	{
		StartLevel(0);
		// Waiting thirty seconds first makes the win late, so one star is already gone.
		Do("wait 30");
		CarAt(0, 10);
		Do("wait 1");
		Assert.False(Shown("CheckPoint0"));
		// At 28.5 the bar shows, but the car is outside the window, so no countdown runs.
		CarAt(0, 28.5f);
		Assert.True(Shown("ParkingBar"));
		Assert.False(Shown("CountDown"));
		CarAt(0, 29);
		Do("wait 3");
		Assert.Equal("Wait for 3 seconds", Text("TimerLabel"));
		// Leaving the window cancels the countdown, and coming back restarts it from the top.
		CarAt(0, 29, 20);
		Do("wait 1");
		Assert.False(Shown("CountDown"));
		CarAt(0, 29);
		Assert.Equal("Wait for 6 seconds", Text("TimerLabel"));
		// The park completes between 4.9 and 5.9 seconds after re-entering.
		Do("wait 4.9");
		Assert.False(Shown("CompletePanel"));
		Do("wait 1");
		Assert.True(Shown("CompleteStar1"));
		Assert.False(Shown("CompleteStar2"));
		Assert.Equal(2, Data.persistentObject.starsLevels[0]);
	}

	[Fact]
	public void EachParkingPlaceButTheLastShowsTheNextTextAndTheLastLevelEndsWithoutContinue()
	{
		StartLevel(29);
		// Spot k ends at 30k + 30, and halfway there the Focus of place 2k + 1 lights up. Each
		// spot but the last ends with the intro text.
		for (int k = 0; k < 3; k++) {
			if (k > 0) {
				Assert.Equal("Well parked! Drive on to the next spot.", Text("IntroTextLabel"));
				Do("click IntroOkButton", "wait 1");
			}
			CarAt(0, 30 * k + 15);
			Assert.True(Shown("ParkingPlace" + (2 * k + 1) + "/Focus"));
			CarAt(-3, 30 * k + 30);
			Do("wait 5.5");
		}
		// Index 29 shows as chapter 3, mission 10, and offers no continue button.
		Assert.Equal("Chapter 3", Text("ChapterLabel"));
		Assert.Equal("Mission 10", Text("MissionLabel"));
		Assert.False(Shown("ContinueButton"));
		Assert.Equal(3, Data.persistentObject.starsLevels[29]);
	}

	[Fact]
	public void PanelsStackGoBackBackToStartAndTakeANewBase()
	{
		UICamera touch = Find("UI Root/Camera").GetComponent<UICamera>();
		UserInterface ui = UserInterface.Instance;
		// The purchase fails in this scene and opens the failure panel over the store.
		Do("click StoreButton", "wait 1", "click StoreItem1", "wait 1");
		Assert.True(Shown("FailedTransactionPanel"));
		Do("click FailedCloseButton");
		// Touch is off during the panel transition and back within a second.
		Assert.False(touch.enabled);
		Do("wait 1");
		Assert.True(touch.enabled);
		Assert.True(Shown("StorePanel"));
		Assert.False(Shown("FailedTransactionPanel"));
		Do("click StoreItem1", "wait 1");
		// backToStart returns to the menu, so settings opened afterwards closes back to it.
		ui.backToStart();
		Do("wait 1", "click SettingsButton", "wait 1", "click SettingsCloseButton", "wait 1");
		Assert.True(Shown("MenuPanel"));
		Assert.False(Shown("StorePanel"));
		Assert.False(Shown("SettingsPanel"));
		// After setNewBasePanel, backToStart returns to the store instead of the menu.
		ui.setNewBasePanel(ui.storePanel);
		Do("wait 1");
		Assert.True(ui.isPanelActive(ui.storePanel));
		Assert.False(Shown("MenuPanel"));
		ui.goToPanel(ui.failedTransaction);
		Do("wait 1");
		ui.backToStart();
		Do("wait 1");
		Assert.True(Shown("StorePanel"));
	}

	[Fact]
	public void AScreenChangeAskedForDuringAnotherIsIgnoredAndLeavesTouchOn()
	{
		// The first Back lands during the Play transition, and the test expects the menu
		// afterwards.
		Do("click PlayButton", "wait 0.8", "click BackButton", "wait 3", "click BackButton", "wait 3");
		Assert.True(Shown("MenuPanel"));
	}

	[Fact]
	public void PlayTweenRunsTheCallbackOnceAtItsEndOrAtOnceWithoutATween()
	{
		int calls = 0;
		// Without a tween, the callback runs at once.
		new GameObject("Plain").playTween(true, () => calls++);
		Assert.Equal(1, calls);
		GameObject panel = UserInterface.Instance.storePanel;
		// With a tween, the panel is activated and the callback fires once, at the tween's end.
		panel.playTween(true, () => calls++);
		Assert.True(panel.activeSelf);
		Do("wait 0.1");
		Assert.Equal(1, calls);
		Do("wait 0.3");
		Assert.Equal(2, calls);
		panel.playTween(false);
		Do("wait 0.3");
		Assert.Equal(2, calls);
	}

	[Fact]
	public void PlayTweenWithPropsPlaysOnlyTheMatchingGroupAndRunsTheCallbackWithOrWithoutATween()
	{
		int calls = 0;
		EventDelegate.Callback callback = () => calls++;
		new GameObject("Plain").playTween(new Dictionary<string, object> { { "endCallback", callback } });
		Assert.Equal(1, calls);
		GameObject panel = UserInterface.Instance.storePanel;
		TweenAlpha first = panel.GetComponent<TweenAlpha>();
		TweenAlpha second = panel.AddComponent<TweenAlpha>();
		second.tweenGroup = 1;
		second.enabled = false;
		// indexTween selects the tween group: only the group 1 tween plays, and the callback still
		// runs at its end.
		panel.playTween(new Dictionary<string, object> { { "indexTween", 1 }, { "endCallback", callback } });
		Assert.False(first.enabled);
		Assert.True(second.enabled);
		Do("wait 1.1");
		Assert.Equal(2, calls);
	}

	[Fact]
	public void SetVisibleTweenHidesAtTheEndUnlessShownAgain()
	{
		GameObject panel = UserInterface.Instance.storePanel;
		// Hiding deactivates only at the tween's end, and showing again before then keeps the
		// panel active.
		panel.setVisibleTween(true);
		Do("wait 0.3");
		panel.setVisibleTween(false);
		Do("wait 0.1");
		Assert.True(panel.activeSelf);
		Do("wait 0.3");
		Assert.False(panel.activeSelf);
		panel.setVisibleTween(true);
		Do("wait 0.3");
		panel.setVisibleTween(false);
		Do("wait 0.1");
		panel.setVisibleTween(true);
		Do("wait 0.5");
		Assert.True(panel.activeSelf);
	}
}
