/*
 * Every half second, scales this object's LensFlare brightness inversely with its distance from
 * the main camera, and turns it off beyond 120 units.
 */
using UnityEngine;

public class DimFlares : MonoBehaviour {
	public float idx = 0f;
	public float strength = 7f;

	private void OnEnable() {
		InvokeRepeating("SetBrightness", Random.Range(0.1f, 1f), 0.5f);
	}	
	
	private void OnDisable() {
		CancelInvoke("SetBrightness");
	}

	void SetBrightness(){
		float distance = Mathf.Clamp(Vector3.Distance(Camera.main.transform.position, gameObject.transform.position), 10f, 300f);
		if(distance>120f){
			gameObject.GetComponent<LensFlare>().brightness = 0f;
		}else{
			// With strength 7, a distance of 10 (the clamp minimum) gives 0.28, and a distance of
			// 100 gives 0.028.
			idx = strength / (2.5f * distance);		
			gameObject.GetComponent<LensFlare>().brightness = idx;
		}
	}
}
