/*
 * Shows one level's number, stars, type icon and lock overlay, where the overlay depends on
 * whether ads are ready.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public GameObject activeObject;
	public GameObject inactiveObject;
	public GameObject inactiveObject2;
	public UILabel label;
	public GameObject[] stars;
	public GameObject[] icons;

	internal bool isActive;
	internal int index;
	internal bool adsReady;
	
	public void setState(bool pActive,int pIndex,int starsNumber,int iconNumber)
	{
		// For example, pIndex 0 gives "LEVEL-01".
		label.text = "LEVEL-"+(pIndex+1).ToString("00");
		isActive = pActive;
		index = pIndex;
		activeObject.SetActive(pActive);
		updateLock();
		// Stars are only refreshed on unlocked levels.
		if (isActive)
			for (int i = 0; i < stars.Length; i++)
				stars[i].SetActive(i < starsNumber);
		for (int i = 0; i < icons.Length; i++) {
			// Only the icon whose position equals iconNumber is shown; an out-of-range number
			// hides them all.
			icons[i].SetActive(i == iconNumber);
		}
	}

	void Update() {
		// The cached flag limits lock refreshes to frames where ad readiness changes.
		if(adsReady!=CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady)
				updateLock();

	}
	void updateLock(){
		adsReady = CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady;
		// A locked level shows inactiveObject when ads are ready and inactiveObject2 otherwise.
		if(CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady){
			inactiveObject.SetActive(!isActive);
			inactiveObject2.SetActive(false);
		}else{
			inactiveObject.SetActive(false);
			inactiveObject2.SetActive(!isActive);
		}
	}


}
