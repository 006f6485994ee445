/*
 * Spins the object about its local Y axis at 6 × rotationsPerMinute degrees per second, so 10 rpm
 * gives 60°/s.
 */
using UnityEngine;

public class ContRotation : MonoBehaviour
{
	public float rotationsPerMinute = 10f;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(0f, 6f * rotationsPerMinute * Time.deltaTime, 0f);
	}
}
