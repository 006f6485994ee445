/*
 * At start, deactivates its own GameObject when the game type matches the platform picked by
 * hideOnWeb.
 */
using UnityEngine;

public class ButtonHidePlatform : MonoBehaviour {
	
	public bool hideOnWeb = true;

	// Use this for initialization
	void Start () {
		// With hideOnWeb true the object hides only on Web; with it false, only on Mobile; any
		// other game type keeps it active.
		gameObject.SetActive( !((hideOnWeb && CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web) 
								|| (!hideOnWeb && CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Mobile)) );
	}
}
