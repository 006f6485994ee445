using UnityEngine;

public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : Component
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
					// A created holder is hidden and never saved with scenes.
					_instance = new GameObject
					{
						hideFlags = HideFlags.HideAndDontSave
					}.AddComponent<T>();
				}
				hasInstance = true;
			}
			return _instance;
		}
	}

	public virtual void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		// The first instance to wake (or the one the Instance getter already found) is kept and
		// runs CustomAwake; later duplicates destroy their own GameObject.
		if (_instance == null || _instance == this as T)
		{
			_instance = this as T;
			hasInstance = true;
			CustomAwake();
		}
		else
		{
			Object.DestroyImmediate(base.gameObject);
		}
	}

	protected virtual void CustomAwake()
	{
	}
}
