/*
 * Every frame, after all Update calls, turns the car's brake lights on while brake input is
 * positive and its reverse lights on while the drivetrain is in gear 0.
 */
using UnityEngine;

public class LightsScript : MonoBehaviour {
	
	internal MobileCarController mobileScreenCarController;
	internal AxisCarController axisCarController;
	internal Drivetrain drivertrain;
	
	public GameObject brakeLights;
	public GameObject reverseLights;
	
	void Awake () {
		// Each component is looked up on this same transform, so the car controllers and
		// Drivetrain must sit on this GameObject.
		mobileScreenCarController = transform.GetComponent<MobileCarController>();
		axisCarController = transform.GetComponent<AxisCarController>();
		drivertrain = transform.GetComponent<Drivetrain>();
	}
	
	// Use this for initialization
	void Start () {
		brakeLights.SetActive(false);
	}
	
	/// <summary>
	/// LateUpdate runs after every Update of the frame, so it reads this frame's input and gear.
	/// </summary>
	void LateUpdate () {
		if (mobileScreenCarController.brakeInput > 0) {
			brakeLights.SetActive(true);
		} else {
			brakeLights.SetActive(false);
		}
		
		// Gear 0 is treated as reverse here.
		if(drivertrain.gear == 0){
			reverseLights.SetActive(true);
		}else{
			reverseLights.SetActive(false);
		}
	}
}
