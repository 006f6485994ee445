/*
 * Cycles traffic-light groups in turn: while enabled, a coroutine sets the current group to state
 * 1 for greenTime, then to states 2 and 3 with exclusion, and moves on to the next group, wrapping
 * around.
 */
using UnityEngine;
using System.Collections;

public class SemGroup : MonoBehaviour {

	[System.Serializable]
	public class SemaphorContainer{
		public SemBase[] semBaseArray;
		internal float yellowTime = 4;
		internal float greenTime = 5;
	}

	public SemaphorContainer[] sContArray;
	public int index;
	
	void OnEnable(){
		StartCoroutine(mUpdate());
	}
	
	void OnDisable(){
		// Stops the cycle; re-enabling restarts from the stored index with state 1.
		StopAllCoroutines();
	}
	
	IEnumerator mUpdate(){
		while(enabled){
			setSem(1);
			
			yield return new WaitForSeconds(sContArray[index].greenTime);
			
			// With exclude set, lights shared with the next group keep their current state.
			setSem(2, true);
	
			yield return new WaitForSeconds(sContArray[index].yellowTime);
			
			setSem(3, true);
			
			index++;
			// With three groups, index goes 0, 1, 2, 0.
			index %= sContArray.Length;
		}
		
		yield return null;
	}

	public void setSem(int state, bool exclude = false){
		foreach (SemBase s in sContArray[index].semBaseArray) {
			if(s != null && s.gameObject.activeSelf){
				// sIndex wraps index+1, so the last group is compared against the first.
				if(!exclude || System.Array.IndexOf(sContArray[sIndex(index+1)].semBaseArray, s) == -1)
					s.State = state;
			}
		}
	}
	
	int sIndex(int idx){
		return idx % sContArray.Length;
	}
}
