// Stand-in for the standard camera rigs: the auto camera, following its target.
using UnityEngine;

/// <summary>
/// Eases toward its target's pose each frame, or snaps there on request.
/// </summary>
public class AutoCam : MonoBehaviour
{
	public Transform target;
	public float moveSpeed = 3f;
	public float turnSpeed = 1f;

	public void moveInstant()
	{
		if (target == null)
			return;
		transform.position = target.position;
		transform.rotation = target.rotation;
	}

	void LateUpdate()
	{
		if (target == null)
			return;
		transform.position = Vector3.Lerp(transform.position, target.position, Mathf.Clamp(moveSpeed * Time.deltaTime, 0f, 1f));
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Mathf.Clamp(turnSpeed * Time.deltaTime, 0f, 1f));
	}
}
