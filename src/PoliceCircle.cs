/*
 * Each frame, scales the object by four times a curve value and fades its alpha by that same
 * value.
 */
using UnityEngine;

public class PoliceCircle : MonoBehaviour {

	public AnimationCurve animCurve;
	private float timer;
	private float animationValue = 0;
	public float animSpeed = 1;
	private Vector3 scale = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		// A random start phase keeps several circles from pulsing in step.
		timer = Random.Range(0,1f);
	}
	
	// Update is called once per frame
	void Update () {
		animationValue = animCurve.Evaluate(timer*animSpeed);
		// A curve value of 0.25 gives scale 1 and alpha 0.75.
		scale = new Vector3(animationValue*4,animationValue*4,animationValue*4);
		transform.renderer.material.color = new Color(1,1,1,1-animationValue);
		transform.localScale = scale;
			
		timer+= Time.deltaTime;
	}
}
