/*
 * Shows a price: setPrice sets the currency toggle from the bool and writes the integer into the
 * price label.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {

	public UIToggle currencyToggle;
	public UILabel labelPrice;
	
	// Use this for initialization
	void Start () {
	
	}

	public void setPrice(bool type, int price){
		currencyToggle.value = type;
		labelPrice.text = price.ToString();
	}	
}
