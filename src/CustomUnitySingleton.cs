/*
 * Provides a per-type lazy singleton for scene components: Instance finds a T in the scene or adds
 * one to a new GameObject, and destroying it clears the cached reference.
 */
using UnityEngine;

public class CustomUnitySingleton<T> : MonoBehaviour where T : Component
{
	protected static T _instance;

	public static bool hasInstance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)Object.FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					_instance = new GameObject().AddComponent<T>();
				}
				hasInstance = true;
			}
			return _instance;
		}
	}

	private void OnDestroy()
	{
		_instance = null;
		hasInstance = false;
	}
}
