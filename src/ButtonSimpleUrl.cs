/*
 * Opens url on click while enabled; url defaults to an empty string, which is still passed on to
 * OpenURL.
 */
using UnityEngine;

public class ButtonSimpleUrl : MonoBehaviour {

	public string url = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		if (!this.enabled) return;

		UtilParking.OpenURL(url);
	}
}
