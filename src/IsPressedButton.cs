/******************************************************
 * Communicates the NGUI button with its inner sprites
 * ***************************************************/

using UnityEngine;

/// <summary>
/// OnPress state is cleared on enable and disable, so a press lost while hidden does not stay stuck
/// down.
/// </summary>
public class IsPressedButton : MonoBehaviour {

	internal bool isPressed;// is pressed button
	
    void OnEnable(){
		isPressed = false;
	}
	
	void OnDisable(){
		isPressed = false;
	}

	void OnPress(bool isDown ){
		if (enabled == true){
			isPressed = isDown;
		}
	}
}
