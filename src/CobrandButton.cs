/*
 * Shows a co-brand logo on a button when the game runs as Web, and forwards its clicks to
 * WebManager. The sprite is set in Start and, because of ExecuteInEditMode, refreshed every Update
 * in the editor while not playing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CobrandButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		changeSprite ();
	}

	void OnClick () {
		if(enabled && CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web)
			CustomUnitySingletonPersistent<WebManager>.Instance.cobrandClick ();
	}

	// Update is called once per frame
	void Update () {
		// Runs only in edit mode; during play the sprite is set once in Start.
		if(!Application.isPlaying){
			if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web)
				changeSprite ();
		}
	}

	void changeSprite(){
		if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web){
			// A null or empty name for the current cobrand hides the sprite instead of showing a
			// logo.
			if(string.IsNullOrEmpty(WebManager.cobrandSpriteName[(int)CustomUnitySingletonPersistent<WebManager>.Instance.cobrand])){
				gameObject.GetComponent<UISprite>().enabled = false;
			}else{
				gameObject.GetComponent<UISprite>().enabled = true;
				gameObject.GetComponent<UISprite>().spriteName = "logo_"+ WebManager.cobrandSpriteName[(int)CustomUnitySingletonPersistent<WebManager>.Instance.cobrand];
				// The button's normal sprite gets the same 'logo_' name, so the button's resting
				// state shows this logo too.
				gameObject.GetComponent<UIButton>().normalSprite = "logo_"+ WebManager.cobrandSpriteName[(int)CustomUnitySingletonPersistent<WebManager>.Instance.cobrand];
			}
		}
	}
}
