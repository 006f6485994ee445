/*
 * Runs one parking level's HUD, timer and end-of-level flow. OnEnable hides its child panels and
 * activates only the level object at DataManager.currentLevelNormal. It then initializes that
 * level and opens the intro panel while the state is still Init, and startGame switches the state
 * to Game. Each frame, Update pauses or resumes depending on whether hudPanel is the active panel,
 * advances levelTime only while playing and not parking, and drives currentLevel.mUpdate. A
 * failure goes through setContinueFailPanel and may resume through continueLevelFromFail, while
 * winGame and clickAbandonLevel end the level and play a result panel before hiding gameContainer.
 */
using UnityEngine;

public class GameHud : CustomUnitySingleton<GameHud> {
	public enum ParkingState {
		Pause, Init, Game, End
	}

	/// <summary>
	/// Seconds taken off levelTime when continuing after a failure other than reason 1: 23.5
	/// becomes 13.5, while 7 becomes 0.
	/// </summary>
	private const int BONUS_TIME = 10;


	public GameObject hudPanel;
	public GameObject gameContainer;
	public GameObject tutorialPanel;
	public GameObject hitContinuePanel;
	public GameObject failPanel;
	public GameObject completePanel;
	public ParkingBar parkingBar;
	public GameObject[] starsObjects;
	public UILabel timeLabel;

	/// <summary>
	/// Set by setContinueFailPanel. Update passes 1 when time runs out, and continueLevelFromFail
	/// resets the clock fully for that reason.
	/// </summary>
	internal int failReasonIndex;
	internal LevelClass currentLevel;
	internal PlayerCar playerCar;
	/// <summary>
	/// Seconds spent in the Game state, compared against currentLevel.timeLevel, whose index 2 is
	/// the time limit.
	/// </summary>
	internal float levelTime;
	internal ParkingState currentState;

	private void OnEnable() {
		// Every child is hidden first so that only the panels the UI flow opens become visible.
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
		parkingBar.gameObject.SetActive(false);
		CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
		CustomUnitySingleton<UserInterface>.Instance.setBasePanel(hudPanel);

		gameContainer.SetActive(true);

		levelTime = 0;
		currentState = ParkingState.Init;

		currentLevel = CustomUnitySingleton<LevelContainer>.Instance.currentLevel;
		// Null slots are skipped, and only the level at currentLevelNormal stays active.
		for(int i = 0; i < CustomUnitySingleton<LevelContainer>.Instance.levelArray.Length; i++) {
			if(CustomUnitySingleton<LevelContainer>.Instance.levelArray[i] != null) {
				CustomUnitySingleton<LevelContainer>.Instance.levelArray[i].gameObject.SetActive(i == CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal);
			}
		}
		currentLevel.initialize();
		
		foreach(GameObject star in starsObjects) {
			star.SetActive(false);
		}

		// The state is still Init here, so the clock does not run while the intro text is shown.
		CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.introPanel);
		CustomUnitySingleton<UserInterface>.Instance.introPanel.GetComponent<IntroPanel>().showLevelText();
	}

	private void OnDisable() {
		if(gameContainer != null) {
			gameContainer.SetActive(false);
		}
		StopAllCoroutines();
	}

	public void endTutorial() {
		CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.introPanel);
		CustomUnitySingleton<UserInterface>.Instance.introPanel.GetComponent<IntroPanel>().showLevelText();
	}

	public void startGame() {
		currentState = ParkingState.Game;
	}

	private void Update() {
		timeLabel.text = UtilParking.FormatSeconds(currentLevel.timeLevel[2] - levelTime);
		for(int i = 0; i < starsObjects.Length; i++) {
			// Star i stays visible while levelTime is below timeLevel[i]. With {30,60,90} at 45s,
			// star 0 is hidden and stars 1 and 2 are shown. timeLevel needs at least as many
			// entries as starsObjects.
			starsObjects[i].setVisibleTween(levelTime < currentLevel.timeLevel[i]);
		}
		
		// Any other panel on top of the HUD pauses play, and returning to hudPanel resumes it.
		// After a pause in this frame, the next check still sees the HUD inactive and does not
		// undo it.
		if (this.currentState == ParkingState.Game && !CustomUnitySingleton<UserInterface>.Instance.isPanelActive(this.hudPanel)) {
			this.currentState = ParkingState.Pause;
		}
		
		if (this.currentState == ParkingState.Pause && CustomUnitySingleton<UserInterface>.Instance.isPanelActive(this.hudPanel)) {
			this.currentState = ParkingState.Game;
		}
		
		// The clock freezes while the level reports isParking, so the parking countdown does not
		// use up level time.
		if(currentState == ParkingState.Game && !currentLevel.isParking){
			levelTime += Time.deltaTime;
			if(levelTime >= currentLevel.timeLevel[2]){
				setContinueFailPanel(1);
			}
			
		}

		// If the time-out above set the state to End, mUpdate is already skipped in this frame.
		if(currentState == ParkingState.Game) {
			currentLevel.mUpdate();
		}
	}

	/// <summary>
	/// The bar fills to 1 - value and hides once value reaches 0.9, so 0.25 shows 0.75. winTime is
	/// rounded, so 2.6 reads "Wait for 3 seconds".
	/// </summary>
	public void closeToPark(float value, bool isParking, float winTime) {
		parkingBar.gameObject.setVisibleTween(value < 0.9f);
		parkingBar.progressBar.value = 1 - value;
		parkingBar.countDownObject.setVisibleTween(isParking);
		parkingBar.timerLabel.text = "Wait for " + Mathf.RoundToInt(winTime) + " seconds";
	}

	public void setContinueFailPanel(int reason) {
		failReasonIndex = reason;
		currentState = ParkingState.End;
		// The continue choices on hitContinuePanel lead back through continueLevelFromFail.
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(hitContinuePanel);
	}

	public void clickAbandonLevel() {
		currentState = ParkingState.End;
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("Abandon","Abandon","Abandon",1);
		// The base panel is cleared first. Only after the fail panel's tween finishes is audio
		// restored and the game world hidden.
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, delegate() {
			failPanel.playTween(true, delegate() {
				CustomUnitySingleton<UserInterface>.Instance.audioListener.enabled = true;
				gameContainer.SetActive(false);
			});
		});
	}

	public void clickContinueFor1() {
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("HitContinueForDiamond","HitContinueForDiamond","HitContinueForDiamond",1);
		// Costs one diamond. With none, the store opens and the level stays in End.
		if(CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds > 0) {
			CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds -= 1;
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ContinueForDiamond","ContinueForDiamond","ContinueForDiamond",1);
			continueLevelFromFail();
		} else {
			CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
		}
	}

	public void clickContinueForFree() {
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("HitContinueForFree","HitContinueForFree","HitContinueForFree",1);
		// The level resumes only inside the callback passed to ShowAds.
		CustomUnitySingletonPersistent<UnityAdsManager>.Instance.ShowAds(delegate() {
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ContinueForFree","ContinueForFree","ContinueForFree",1);
			continueLevelFromFail();
		});
	}

	public void continueLevelFromFail() {
		// A time-out restarts the clock at 0, and any other reason subtracts BONUS_TIME with a
		// floor of 0.
		if(failReasonIndex == 1){
			levelTime = 0;
		} else {
			levelTime = levelTime >= BONUS_TIME ? levelTime - BONUS_TIME : 0;
		}
		PoliceCar.removeInRange();
		currentState = ParkingState.Game;

		// Restoring hudPanel as the base keeps Update from pausing again at once.
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(hudPanel);
	}

	public int finalStars {
		get {
			// 3 stars below timeLevel[0], 2 below timeLevel[1], otherwise 1. For example,
			// {30,60,90} at 45s gives 2.
			return levelTime < currentLevel.timeLevel[0] ? 3 : (levelTime < currentLevel.timeLevel[1] ? 2 : 1);
		}
	}

	public void winGame() {
		currentState = ParkingState.End;

		// The stars are computed right after the state becomes End, which stops levelTime from
		// changing.
		CustomUnitySingletonPersistent<DataManager>.Instance.levelComplete(finalStars);
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, delegate() {
			completePanel.playTween(true, delegate() {
				CustomUnitySingleton<UserInterface>.Instance.audioListener.enabled = true;
				gameContainer.SetActive(false);
			});
		});
	}

	public void restartClick() {
		CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showAds(1);
		CustomUnitySingleton<UserInterface>.Instance.changeScreen("game");
	}

	public void clickContinueFromWin() {
		CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showAds(0);
		// Advances the saved level before returning to the garage screen.
		CustomUnitySingletonPersistent<DataManager>.Instance.setNextLevel();
		CustomUnitySingleton<UserInterface>.Instance.changeScreen("garage");
	}

	public void hitCheckPoint() {
	}

	public void hitParkSpot() {
		// The intro panel reopens only when the level has text for its current step.
		if(!string.IsNullOrEmpty(currentLevel.getCurrentText())) {
			CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.introPanel);
			CustomUnitySingleton<UserInterface>.Instance.introPanel.GetComponent<IntroPanel>().showLevelText();
		}
	}
}
