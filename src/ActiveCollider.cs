/*
 * A component holding a single public boolean flag that starts as true.
 */
using UnityEngine;

public class ActiveCollider : MonoBehaviour {
	public bool isActive = true;
}
