/*
 * Turns the colliders under this object on when the player's car comes within range and off when
 * it moves away. Every 0.3 seconds, after a random start of 0.1 to 0.3 seconds, MeasureDist
 * compares the car's distance with activateRange. Only when that crosses the threshold does it
 * start a coroutine that switches the colliders in batches spread over several frames. The
 * collider list is gathered at Start, and the context-menu commands gather it again and switch
 * every collider at once.
 */
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
public class ColliderActivator : MonoBehaviour
{
	private const int colsPerFrame = 10;

	private const float distanceFactor = 1.1f;

	private Collider[] colliders;

	private float distance;

	public float activateRange = 200f;

	private bool activated = true;

	private void Start()
	{
		// With activated false, the first measurement acts only if the car is already in range;
		// otherwise colliders keep the state they were saved with.
		activated = false;
		// The range is widened by 10% at Start in play mode, so 200 becomes 220; in the editor it
		// stays as set, so the saved value does not grow with each load.
		if (Application.isPlaying)
			activateRange *= distanceFactor;
		colliders = GetComponentsInChildren<Collider>();
	}

	[ContextMenu("DisableAllColiders")]
	public void disableAllColiders()
	{
		colliders = GetComponentsInChildren<Collider>();
		foreach (Collider collider in colliders)
		{
			collider.enabled = false;
		}
	}

	[ContextMenu("EnableAllColiders")]
	public void enableAllColiders()
	{
		colliders = GetComponentsInChildren<Collider>();
		foreach (Collider collider in colliders)
		{
			collider.enabled = true;
		}
	}

	private void OnEnable()
	{
		InvokeRepeating("MeasureDist", Random.Range(0.1f, 0.3f), 0.3f);
	}

	private void OnDisable()
	{
		CancelInvoke("MeasureDist");
		// StopAllCoroutines also ends any batch switch still in progress.
		StopAllCoroutines();
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(base.transform.position, activateRange);
	}

	private void MeasureDist()
	{
		// Distance is taken to the player car held by the GameHud singleton.
		distance = Vector3.Distance(CustomUnitySingleton<GameHud>.Instance.playerCar.transform.position, base.transform.position);
		if (distance <= activateRange && !activated)
		{
			StartCoroutine(SwitchColliders(act: true));
			activated = true;
		}
		if (distance > activateRange && activated)
		{
			StartCoroutine(SwitchColliders(act: false));
			activated = false;
		}
	}

	private IEnumerator SwitchColliders(bool act)
	{
		int colls = 0;
		int i = 0;
		while (i < colliders.Length)
		{
			colliders[i].enabled = act;
			// The check follows the enable, so the first batch switches eleven colliders (indices
			// 0 to 10) before yielding, and each later batch switches ten.
			if (colls >= colsPerFrame)
			{
				yield return new WaitForEndOfFrame();
				colls = 0;
			}
			colls++;
			i++;
		}
		yield return null;
	}
}
