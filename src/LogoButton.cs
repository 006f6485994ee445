/*
 * Component with an empty Start method; it holds no state.
 */
using UnityEngine;

public class LogoButton : MonoBehaviour {
	void Start () {
	
	}
}
