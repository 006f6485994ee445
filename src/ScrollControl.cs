/*
 * Scrolls the UIScrollView on the same object by speed, with the sign flipped for scrollDown.
 */
using UnityEngine;

public class ScrollControl : MonoBehaviour {
	/// <summary>
	/// Set in Start, so the scroll methods need Start to have run first.
	/// </summary>
	UIScrollView uiScroll;
	public float speed = 1;
	// Use this for initialization
	void Start () {
		uiScroll = gameObject.GetComponent<UIScrollView>();
	}
	
	public void scrollUp(){
		uiScroll.Scroll(speed);
		
	}
	public void scrollDown(){
		uiScroll.Scroll(-speed);
	}
}
