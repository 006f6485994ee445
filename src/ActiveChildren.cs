/*
 * Whenever this component is enabled, every direct child GameObject is switched on.
 */
using UnityEngine;

public class ActiveChildren : MonoBehaviour
{
	private void OnEnable()
	{
		foreach (Transform item in base.transform)
		{
			item.gameObject.SetActive(value: true);
		}
	}
}
