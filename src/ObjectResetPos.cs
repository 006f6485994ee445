using UnityEngine;

public class ObjectResetPos : MonoBehaviour {
	
	private Vector3 originalPosition;
	private Quaternion originalRotation;
	
	// Use this for initialization
	void Awake () {
		// acign original values at arranque
		originalPosition = transform.localPosition;
		// Local values are captured once in Awake, so each OnEnable puts the object back where it
		// started in the scene.
		originalRotation = transform.localRotation;
	}
	
    void OnEnable(){
		// asign original pusition and rotation
		transform.localPosition = originalPosition;
		transform.localRotation = originalRotation;
		
		// if theres is a rigidbody, set to it values to zero
		if (rigidbody){
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
