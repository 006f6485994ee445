/*
 * Fills the mission-complete panel each time it is enabled, reading chapter and mission from
 * DataManager and times and stars from GameHud.
 */
using UnityEngine;

public class CompletePanel : MonoBehaviour {

	public UILabel packLabel;
	public UILabel levelLabel;
	
	public GameObject[] tweenStars;
	
	public UILabel timeMissionLabel;
	public UILabel timeTargetLabel;
	
	public GameObject continueButton;
	
	void OnEnable () {
		// Without a current level there is nothing to show, so the labels keep their old values.
		if(CustomUnitySingleton<GameHud>.Instance.currentLevel == null)
			return;
		
		// Indices are zero-based, so currentPack 0 shows Chapter 1.
		packLabel.text = "Chapter "+(CustomUnitySingletonPersistent<DataManager>.Instance.currentPack+1);
		levelLabel.text = "Mission "+(CustomUnitySingletonPersistent<DataManager>.Instance.currentLevel+1);
		
		
		// The target time is the first entry of the level's timeLevel array.
		timeTargetLabel.text = "Target Time "+UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.currentLevel.timeLevel[0]);
		timeMissionLabel.text = "Mission Time "+UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.levelTime);

		for(int i = 0; i < tweenStars.Length; i++){
			// With finalStars 2 and three stars, stars 0 and 1 are shown and star 2 is hidden.
			tweenStars[i].SetActive(i < CustomUnitySingleton<GameHud>.Instance.finalStars);
		}
		
		// The continue button is hidden on the last level.
		continueButton.SetActive(!CustomUnitySingletonPersistent<DataManager>.Instance.isLastLevel);
	}
}
