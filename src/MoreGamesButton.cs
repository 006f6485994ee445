/*
 * Handles a 'more games' button. On click it sends an analytics event tagged with the platform,
 * the screen zone and the button index, then either forwards to WebManager on Web builds or opens
 * the studio's store page for the billing platform.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {
	
	/// <summary>
	/// The order must match the zones array, since a zone's integer value indexes it.
	/// </summary>
	public enum mZones{
		preloader,
		titleScreen, 
		mapSelect,
		garage, 
		tutorial,
		game, 
		endScreen, 
		failScreen, 
		completeScreen
	}
	
	public mZones zone;
	
	/// <summary>
	/// Tells apart several buttons in the same zone within the analytics label.
	/// </summary>
	public int index;
	
	internal string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=ExampleStudio";
	internal string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=ExampleStudio&node=2350149011";
	internal string iTunesUrl = "https://itunes.apple.com/us/artist/examplestudio/id000000000";
	
	/// <summary>
	/// One name per mZones value, in the same order.
	/// </summary>
	private string [] zones = {	"button_preloader", 
								"button_titleScreen", 
								"button_mapSelect", 
								"button_garage", 
								"button_tutorial",
								"button_game", 
								"button_endScreen", 
								"button_failScreen", 
								"button_completeScreen"};

	// Use this for initialization
	void Start () {
	
	}

	void OnClick () {
		if (!this.enabled) 
			return;
		
		string platform = string.Empty;
		// Web builds report 'Web'; otherwise the billing platform's enum name is used.
		if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web)
			platform = "Web";
		else
			platform = Unibiller.BillingPlatform.ToString();
		
		// For zone garage with index 2 on Web, the action is
		// ClickMoreGamesButton_Web_button_garage, the label 'button_garage 2' and the value 1.
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButton","ClickMoreGamesButton_"+platform+"_"+zones[(int)zone],zones[(int)zone]+" "+index,1);

	  	if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web){
			CustomUnitySingletonPersistent<WebManager>.Instance.moreGamesClick(zones[(int)zone]);
		}else{
			switch(Unibiller.BillingPlatform){
			case Unibill.Impl.BillingPlatform.GooglePlay:
				UtilParking.OpenURL(GooglePlayUrl);
				break;
			case Unibill.Impl.BillingPlatform.AmazonAppStore:
				UtilParking.OpenURL(AmazonUrl);
				break;
			case Unibill.Impl.BillingPlatform.iOS:
				UtilParking.OpenURL(iTunesUrl);
				break;
			// Any unmatched billing platform falls back to the iTunes page.
			default:
				UtilParking.OpenURL(iTunesUrl);
				break;
			}
		}
	}
}
