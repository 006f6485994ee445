using UnityEngine;

public class StoreManager : CustomUnitySingletonPersistent<StoreManager> {
	
	internal string UnlockAllName;
	internal string DiamondsPacksName;
	
    readonly StoreUtil storeUtil = new StoreUtil();
	
	// Use this for initialization
	void Start () {
		storeUtil.initialize(); //Starts the creation of the store
		// Product ids are derived from the bundle id, so they must match the ids set up in the
		// store.
		UnlockAllName 	 = GameManager.Instance.bundleId + ".unlocklevels"; //Assigns name
		DiamondsPacksName= GameManager.Instance.bundleId + ".diamond"; //Assigns name
	}
	
	public void onTransactionsRestored(bool result){
		if (result == false)
            return;
        // Only the unlock-all item is restored; diamond packs are not checked here.
        if (Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById(UnlockAllName)) > 0) 
			DataManager.Instance.unlockAllLevels(); //unlock levels
	}
	
	/// <summary>
	/// index picks the pack id suffix; value is the number of diamonds granted and goes into the
	/// analytics label.
	/// </summary>
	public void buyDiamondPack(int index, int value){
		AnalyticsManager.Instance.SendEventHit("HitPurchaseHitDiamonds","HitPurchaseHitDiamonds"+value, "HitPurchaseHitDiamonds"+value,1);
		//Activates method to buy products
		storeUtil.initiatePurchaseAction(DiamondsPacksName+index, 
			
		// if success transaction
		(PurchasableItem purchasableItem)=> { 
			AnalyticsManager.Instance.Transaction("PurchaseCoins",purchasableItem.priceInLocalCurrency,purchasableItem.isoCurrencySymbol, 0,0);
			// Any successful purchase also turns ads off.
			DataManager.Instance.persistentObject.diamonds += value;	// add diamonds
			DataManager.Instance.onPurchase();
			DataManager.Instance.persistentObject.isShowingAds=false;//disable Add Interpenetration
		},
		
		// if cancel transaction , show panel transaction
		(PurchasableItem a)=>{ UserInterface.Instance.goToPanel(UserInterface.Instance.failedTransaction); }
		,null, null );	// if error in the transtation, don't event show panel, do null
		
	}
	
	public void buyUnlockLevels(){		
		AnalyticsManager.Instance.SendEventHit("HitPurchaseUnlockLevels","HitPurchaseUnlockLevels","HitPurchaseUnlockLevels", 1);
		PurchasableItem item = Unibiller.GetPurchasableItemById(UnlockAllName);

		//Create a custom dialog box	
		MobileManager.Instance.nativeDialog("Unlock Levels", "Unlock all levels for "+ item.localizedPriceString, null, () =>{
			//Activates method to buy products
			storeUtil.initiatePurchaseAction(UnlockAllName, 
			
			// if success transaction
			(PurchasableItem purchasableItem)=> { 
				AnalyticsManager.Instance.Transaction("PurchaseUnlockLevels",purchasableItem.priceInLocalCurrency,purchasableItem.isoCurrencySymbol, 0,0);
				DataManager.Instance.unlockAllLevels();
				DataManager.Instance.onPurchase();
				DataManager.Instance.persistentObject.isShowingAds = false;//disable Add Interpenetration
			},
			
			// if cancel transaction , show panel transaction
			(PurchasableItem a)=>{ 
				UserInterface.Instance.goToPanel(UserInterface.Instance.failedTransaction); 
			}
			,null, null );	// if error in the transtation, don't event show panel, do null
			
		} ,null , "Yes", "No" );
		
	}

}
