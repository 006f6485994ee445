/*
 * Each frame, copies otherWheel's world rotation onto this transform.
 */
using UnityEngine;

public class CopyRotation : MonoBehaviour
{
	public Transform otherWheel;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.rotation = otherWheel.rotation;
	}
}
