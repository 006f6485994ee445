using UnityEngine;

public class LayerCulling : MonoBehaviour {
	public int layer1Index;//number of layer
	public int layer1Distance;
	
	// Use this for initialization
	void Start () {
		// Unity expects exactly 32 entries, one per layer; zero keeps the camera's far clip for
		// the other layers.
		float[] distances = new float[32]; //create a maximum of 32 layers
		distances[layer1Index] = layer1Distance;
		camera.layerCullDistances = distances;//assigned distance
	}
}
