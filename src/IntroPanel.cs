/*
 * Fills an intro dialog's avatar, title and text, either from given values or from the current
 * chapter and mission.
 */
using UnityEngine;

public class IntroPanel : MonoBehaviour {

	public UISprite avatar;
	public UILabel titleLabel;
	public UILabel textLabel;
	
	void OnEnable () {
	
	}
	
	public void showText(int i, string title, string text){
		// Avatar sprites are numbered from 1, so i of 0 selects Avatar1.
		avatar.spriteName = "Avatar"+(i+1);
		titleLabel.text = title;
		textLabel.text = text;
	}
	
	public void showLevelText(){
		avatar.spriteName = "Avatar"+(CustomUnitySingletonPersistent<DataManager>.Instance.currentPack+1);
		titleLabel.text = "Chapter "+(CustomUnitySingletonPersistent<DataManager>.Instance.currentPack+1)+"   Mission "+(CustomUnitySingletonPersistent<DataManager>.Instance.currentLevel+1);
		// The text comes from the level that LevelContainer.currentLevel picks by DataManager's
		// index.
		textLabel.text = CustomUnitySingleton<LevelContainer>.Instance.currentLevel.getCurrentText();
	}
}
