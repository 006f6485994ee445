using UnityEngine;
//make a list in order to disable children
public class SetDisabledChildren : MonoBehaviour {
	
	public GameObject[] childrenGameObjects;
	
    void Awake(){
		//active or disable children game objects
		foreach(GameObject childrenGameObject in childrenGameObjects){
			if (childrenGameObject != null){
				childrenGameObject.SetActive(false);
			}
		}
	}
}
