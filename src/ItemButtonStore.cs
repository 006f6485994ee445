/*
 * Stores a store item's index and fills in its currency and price labels.
 */
using UnityEngine;

public class ItemButtonStore : MonoBehaviour {
	
	public UILabel currencyLabel;
	public UILabel localPriceLabel;
	internal int index;
	
	public void setButton(int idx,string currency,string localPrice)
	{
		index = idx;
		// Null or empty values keep the label's existing text.
		if(!string.IsNullOrEmpty(currency))
			currencyLabel.text = currency;
		if(!string.IsNullOrEmpty(localPrice))
			localPriceLabel.text = localPrice;
	}

}
