/*
 * Swaps the materials of several car parts together by one shared skin index, and toggles a
 * spotlight for one skin.
 */
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour {

	[System.Serializable]
	public class GameObjectMaterial{
		public GameObject gameObject;
		public Material[] materials;
		
		public void setMaterial(int index){
			// The index must be within this part's materials array, or the lookup throws
			// IndexOutOfRangeException.
			gameObject.renderer.material = materials[index];
		}
	}
	
	public GameObjectMaterial[] objects;
	
	public GameObject spotLight;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setMaterial(int index){
		foreach(GameObjectMaterial go in objects){
			go.setMaterial(index);
		}
		
		// The spotlight is on only for skin index 2 and is switched off for every other index.
		spotLight.SetActive ( index == 2);
	}
}
