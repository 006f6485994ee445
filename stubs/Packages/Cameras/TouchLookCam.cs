// Stand-in for the standard camera rigs: the free-look camera, turned by touch and following its target.
using UnityEngine;

public class TouchLookCam : MonoBehaviour
{
	public Transform target;

	// x turns around the world's up, y tilts (up looks up).
	public void HandleRotationMovement(float x, float y)
	{
		transform.rotation = Quaternion.Euler(0f, x, 0f) * transform.rotation * Quaternion.Euler(-y, 0f, 0f);
	}

	void LateUpdate()
	{
		if (target != null)
			transform.position = target.position;
	}
}
