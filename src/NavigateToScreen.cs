/******************************************************
 * It's a Button which uses the manager of UI in 
 * order to change to other screen. 
 * ***************************************************/

using UnityEngine;
public class NavigateToScreen : MonoBehaviour {
	public string sceneName;
	public GameObject firstPanel;
	/// <summary>
	/// NGUI calls OnClick by message; the enabled check stops a disabled button from navigating.
	/// </summary>
	private void OnClick(){
		if (enabled == true)
			UserInterface.Instance.changeScreen(sceneName,firstPanel);
	}
}
