using UnityEngine;

/// <summary>
/// Empty component; its methods do nothing.
/// </summary>
public class TrafficCarCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
