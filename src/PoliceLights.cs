/******************************************************
 * Make a variation in the intensity of the light
 * in a secuence given by an animation curve
 * ***************************************************/
using UnityEngine;

public class PoliceLights : MonoBehaviour {
	
	public AnimationCurve LightCurve;
	private float timer;
	public float flashSpeed = 1;
	public LensFlare redFlare;
	public LensFlare blueFlare;
	
	// Use this for initialization
	void Start () {
		//initialize with a random value to make different pulses with distint times
		timer = Random.Range(0,1f);
	}
	
	// Update is called once per frame
	void Update () {
		// evaluate pulses in the timer variable
		redFlare.brightness = LightCurve.Evaluate(timer * flashSpeed);
		// Blue uses the inverse of the curve, so the two flares alternate.
		blueFlare.brightness = 1-LightCurve.Evaluate(timer * flashSpeed);
		timer+= Time.deltaTime;// assigned time from begin
	}
}
