/*
 * Fills the level grid for the current chapter, which is held in DataManager and bounded to 0–2
 * here. Each level button gets its unlock state, stars and type icon. A chapter change runs the
 * levels tween with a callback that refreshes the grid and then plays the tween back. Clicking a
 * locked level shows an ad whose callback unlocks it.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public DynamicTable levels;
	public GameObject levelsTween;
	public UIButton panelNext;
	public UIButton panelPrev;

	LevelButton[] buttons;
	public UILabel packLabel;


	int currentPack {
		get{ return CustomUnitySingletonPersistent<DataManager>.Instance.currentPack;}
		set{ CustomUnitySingletonPersistent<DataManager>.Instance.currentPack = value;}
	}
	void OnEnable()
	{	
		// The button list is rebuilt on each enable before the first refresh.
		buttons = levels.getChildrenList<LevelButton>().ToArray();
		mUpdate();
	}

	void levelsUpdate()
	{
		levelsTween.playTween(true,delegate{
			mUpdate();
			levelsTween.playTween(false);
		});
	}


	void mUpdate()
	{
		packLabel.text = "CHAPTER: "+(currentPack+1);
		panelNext.isEnabled = currentPack!= 2;
		panelPrev.isEnabled = currentPack!= 0;
		int currentImage;
		for (int i = 0; i < buttons.Length; i++) {
			// Uses the level type as the icon number, or Money when the level has no entry.
			currentImage = CustomUnitySingleton<LevelContainer>.Instance.levelArray[CustomUnitySingletonPersistent<DataManager>.Instance.getLevelNormal(i)]!= null ? (int)CustomUnitySingleton<LevelContainer>.Instance.levelArray[CustomUnitySingletonPersistent<DataManager>.Instance.getLevelNormal(i)].levelType : (int)LevelClass.LevelType.Money;
			buttons[i].setState(CustomUnitySingletonPersistent<DataManager>.Instance.isLevelActive(currentPack,i),i,CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.starsLevels[CustomUnitySingletonPersistent<DataManager>.Instance.getLevelNormal(i)],currentImage);
		}
	}

	public void clickNextPanel()
	{
		currentPack++;
		// Past the last chapter it clamps back without refreshing.
		if(currentPack>= 3)
			currentPack = 2;
		else
		 	levelsUpdate();
	}
	public void clickPrevPanel()
	{
		currentPack--;
		if(currentPack<0)
			currentPack = 0;
		else
			levelsUpdate();
	}
	
	public void clickLevel(LevelButton button)
	{
		if(CustomUnitySingletonPersistent<DataManager>.Instance.isLevelActive(currentPack,button.index))
		{
			CustomUnitySingletonPersistent<DataManager>.Instance.currentLevel = button.index;
			// Active levels become the current level and open the garage screen.
			CustomUnitySingleton<UserInterface>.Instance.changeScreen("garage", null);
		}
		else
			CustomUnitySingletonPersistent<UnityAdsManager>.Instance.ShowAds(delegate
			{
				// Unlocks the level in persistent data once the ad callback runs.
				CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.unlockLevels[CustomUnitySingletonPersistent<DataManager>.Instance.getLevelNormal(button.index)] = true;
				mUpdate();
			}, null, null, null);	

	}

	public void clickUnlock()
	{
		CustomUnitySingletonPersistent<StoreManager>.Instance.buyUnlockLevels();
		// Refreshes right after the purchase call.
		mUpdate();
	}
}
