using UnityEngine;

public class CurrencyPanel : MonoBehaviour {

	public UILabel coinsLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rewrites the label every frame from the persisted diamonds count.
		coinsLabel.text = CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds.ToString();
	}
}
