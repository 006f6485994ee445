using UnityEngine;

/// <summary>
/// Shows exactly one fail reason object each time the panel is enabled.
/// </summary>
public class FailPanel : MonoBehaviour {
	public GameObject[] failObjects;

	void OnEnable()
	{
		// First we disable all the fail object
		for (int i=0; i< failObjects.Length; i++)
		{
			failObjects[i].SetActive(false);
		}

		// failReasonIndex must be a valid index into failObjects. All objects are hidden first so
		// that only this one stays visible.
		failObjects[CustomUnitySingleton<GameHud>.Instance.failReasonIndex].SetActive(true);
	}
}
