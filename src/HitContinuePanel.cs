/*
 * Sets the crash-continue title from the fail reason index and shows the ads button only while ads
 * are ready, re-laying out the buttons when that changes.
 */
using UnityEngine;

public class HitContinuePanel : MonoBehaviour {
	public UILabel titleLabel;
	string[] titleStrings = {"You crashed","Time over","Busted","Cargo Dropped"};
	public GameObject adsButton;
	public UITable buttonsTable;

	void OnEnable() 
	{
		titleLabel.text = titleStrings[CustomUnitySingleton<GameHud>.Instance.failReasonIndex];
	}
	void Update()
	{
		// Compares first so the table is repositioned only when visibility actually changes.
		if(adsButton.activeSelf != CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady){
			adsButton.SetActive(CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady);
			buttonsTable.Reposition();
		}
	}
}
