/*
 * Fills the currency store's buttons and handles their clicks. Button 0 grants free diamonds after
 * a video ad; every other button buys a diamond pack through StoreManager. currencyValues gives
 * the diamond amount for each button index, so there can be at most five buttons. Button i (i ≥ 1)
 * uses pack i-1 for its product and price.
 */
using UnityEngine;

public class StoreCurrency : MonoBehaviour
{
    public ItemButtonStore[] currencyButtons;

    internal int[] currencyValues = new int[] { 1, 5, 30,70,200 };

    public GameObject removeAdsLabel;
    public GameObject adsLockedSprite;
    // Use this for initialization
    void Start()
    {
        adsLockedSprite.SetActive(!CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady);
        currencyButtons[0].setButton(0,currencyValues[0] +"x","Free");
        for (int i = 1; i < currencyButtons.Length; i++)
        {
            // The product ID is the pack prefix plus i-1, e.g. button 2 looks up prefix + "1". A
            // missing item shows an empty price.
            PurchasableItem item = Unibiller.GetPurchasableItemById(CustomUnitySingletonPersistent<StoreManager>.Instance.DiamondsPacksName + (i-1));

            string text = item != null ? item.localizedPriceString : string.Empty;

            currencyButtons[i].setButton(i,currencyValues[i] + "x", text);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The lock sprite is shown while the ad manager is not ready, rechecked every frame.
        adsLockedSprite.SetActive(!CustomUnitySingletonPersistent<UnityAdsManager>.Instance.isReady);

        // Once the persisted analyticsUserType flag is set, the remove-ads label is hidden;
        // nothing here shows it again.
        if (CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.analyticsUserType)
        {
            removeAdsLabel.SetActive(false);
        }
    }

    public void clickItemButtonStore(ItemButtonStore button)
    {
        if (button.index == 0)
        {
            CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("HitGetDiamondFree", "HitGetDiamondFree", "HitGetDiamondFree", 1);

            CustomUnitySingletonPersistent<UnityAdsManager>.Instance.ShowAds(()=>
            {
                CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("GetDiamondFree", "GetDiamondFree", "GetDiamondFree", 1);
                // Diamonds are added inside the callback passed to ShowAds, not at click time.
                CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds += currencyValues[button.index];
            },null,null,null);
            
        }
        else
        {
            CustomUnitySingletonPersistent<StoreManager>.Instance.buyDiamondPack(button.index-1, currencyValues[button.index]);
        }

    }
}
