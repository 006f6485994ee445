using UnityEngine;

public class RandomTexture : MonoBehaviour {
	public Material[] materials;
	// Use this for initialization
	void Start () {
		// The material property makes an instance copy for this renderer.
		renderer.material = materials[Random.Range(0, materials.Length)];
	}
}
