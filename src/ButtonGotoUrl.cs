/*
 * On click, opens the configured url through UtilParking.OpenURL unless this component is
 * disabled.
 */
using UnityEngine;

public class ButtonGotoUrl : MonoBehaviour {

	public string url;
	
	void OnClick () {
		if (!this.enabled) return;
		
		UtilParking.OpenURL(url);
	}
}
