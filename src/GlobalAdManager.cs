using UnityEngine;

public class GlobalAdManager : CustomUnitySingletonPersistent<GlobalAdManager> {
	#region Index Managment
	/// <summary>
	/// Per-slot counters: slot 0 shows an ad on every third call, slot 1 on every seventh.
	/// </summary>
	internal int[] adIndexMax = new int[]{ 2, 6};
	internal int[] adIndexNumber = new int[2];
	#endregion

	/// <summary>
	/// The ad providers' objects, each with an AdProviderInterface component; AdTestScript shows a row
	/// for each.
	/// </summary>
	public GameObject[] adProviderObjects;

	// Use this for initialization
	void Start () {
	
	}
	
	public void showAds(int index){
		if(DataManager.Instance.persistentObject.isShowingAds && GameManager.Instance.gameType !=  GameManager.GameType.Web){
			print("Show Ads Index: " + adIndexNumber[index] + "/" + adIndexMax[index]);
			// Post-increment compares the old count, so with max 2 the ad fires on the 3rd call
			// and the count restarts at 0.
			if ( adIndexNumber[index]++ >= adIndexMax[index]){
				adIndexNumber[index] = 0;
				AdMobCustomManager.Instance.ShowInterstitialAd();
			}
		}
	}
}
