// Stand-in for NGUI's NGUITools helpers and RealTime (unscaled frame time).
using UnityEngine;

/// <summary>
/// Places copies of a prefab under a parent at zero local offset with the parent's layer, and looks
/// up cameras and components through the scene hierarchy.
/// </summary>
static public class NGUITools
{
	static public GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// As NGUI, a camera with a UICamera is preferred over any other that draws the layer.
	static public Camera FindCameraForLayer (int layer)
	{
		Camera found = null;
		foreach (GameObject go in Engine.Objects)
		{
			Camera cam = go.GetComponent<Camera>();
			if (cam == null || !cam.enabled || !go.activeInHierarchy || (cam.cullingMask & (1 << layer)) == 0) continue;
			if (go.GetComponent<UICamera>() != null) return cam;
			if (found == null) found = cam;
		}
		return found;
	}

	static public T FindInParents<T> (GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	static public void SetActive (GameObject go, bool state) { go.SetActive(state); }
}

static public class RealTime
{
	static public float time { get { return Time.realtimeSinceStartup; } }
	static public float deltaTime { get { return Time.unscaledDeltaTime; } }
}
