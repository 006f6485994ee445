/*
 * Marks a checkpoint or parking place and switches it between a focused and a disabled look.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {
	
	public enum ParkingSpotType{
		CheckPoint,
		ParkingPlace
	}
	
	public ParkingSpotType type;
	public GameObject focusGameObject;
	public GameObject disabledGameObject;
	
	public void setFocus(bool value){
		// Resets opacity to full and activates the object before choosing which child to show.
		GetComponent<AlphaCollector>().alpha = 1;
		gameObject.SetActive (true);
		focusGameObject.SetActive (value);
		disabledGameObject.SetActive (!value);
	}
}
