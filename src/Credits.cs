/*
 * Drives a credits screen with studio links and a list of other-game buttons. Start records each
 * entry's button in buttons, in the same order as gameUrls, hides buttons that have no store link
 * for the current billing platform, then repositions the table. gameClick maps a clicked button
 * back to its index, and gameUrlClick opens that game's store page for the platform.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	[System.Serializable]
	public class GameUrlClass{
		public string GooglePlay;
		public string AppleAppStore;
		public string AmazonAppstore;
		public GameObject gameObject;
	}
	
	public UITable table;
	
	/// <summary>
	/// Parallel to gameUrls and filled in Start, so gameClick can resolve buttons only after Start
	/// has run.
	/// </summary>
	private GameObject [] buttons;
	
	public string mainSiteUrl = "http://www.studio.example";
	public string facebookUrl = "https://www.facebook.com/ExampleStudio";
	
	/// <summary>
	/// The second entry has no Amazon link, so on the Amazon store its button is hidden.
	/// </summary>
	public GameUrlClass [] gameUrls = {
		new GameUrlClass{	GooglePlay = "https://play.google.com/store/apps/details?id=com.example.gameone", 
							AppleAppStore = "https://itunes.apple.com/us/app/game-one/id000000001?mt=8",
							AmazonAppstore = "http://www.amazon.com/Example-Game-One/dp/B000000001"},
		new GameUrlClass{	GooglePlay = "https://play.google.com/store/apps/details?id=com.example.gametwo",
							AppleAppStore = "https://itunes.apple.com/us/app/game-two/id000000002?mt=8",
							AmazonAppstore = string.Empty}};
	
	
	// Use this for initialization
	void Start () {
		buttons = new GameObject[gameUrls.Length];
		int i = 0;
		foreach(GameUrlClass g in gameUrls){
			buttons[i++] = g.gameObject;
			
			// Billing platforms not listed here hide no buttons.
			switch(Unibiller.BillingPlatform){
			case Unibill.Impl.BillingPlatform.GooglePlay:
				if(string.IsNullOrEmpty(g.GooglePlay)){
					g.gameObject.SetActive(false);
				}
				break;
			case Unibill.Impl.BillingPlatform.iOS:
				if(string.IsNullOrEmpty(g.AppleAppStore)){
					g.gameObject.SetActive(false);
				}
				break;
			case Unibill.Impl.BillingPlatform.AmazonAppStore:
				if(string.IsNullOrEmpty(g.AmazonAppstore)){
					g.gameObject.SetActive(false);
				}
				break;
				
			}
		}
		
		// Lays the table out again after buttons may have been hidden.
		if(table != null)
			table.Reposition();
	}
	
	public void logoClick(){
		UtilParking.OpenURL(mainSiteUrl);
	}
	
	public void facebookClick(){
		UtilParking.OpenURL(facebookUrl);
	}
	
	public void gameUrlClick(int index){
		// The Google Play link is the fallback for billing platforms not matched below.
		string url = gameUrls[index].GooglePlay;
		switch(Unibiller.BillingPlatform){
		case Unibill.Impl.BillingPlatform.GooglePlay:
			url = gameUrls[index].GooglePlay;
			break;
		case Unibill.Impl.BillingPlatform.iOS:
			url = gameUrls[index].AppleAppStore;
			break;
		case Unibill.Impl.BillingPlatform.AmazonAppStore:
			url = gameUrls[index].AmazonAppstore;
			break;
		}		
		UtilParking.OpenURL(url);
	}
	
	public void gameClick(GameObject button){
		// The button must be one of the recorded buttons; otherwise IndexOf returns -1 and
		// indexing gameUrls throws.
		gameUrlClick(System.Array.IndexOf(buttons, button));
	}
}
