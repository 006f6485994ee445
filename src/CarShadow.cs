using UnityEngine;

public class CarShadow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called each frame.
	void Update () {
    // Keeps only the parent's yaw so the shadow stays flat when the car pitches or rolls; requires
    // a parent.
    transform.rotation = Quaternion.Euler(0, transform.parent.rotation.eulerAngles.y, 0);
	}
}
