using UnityEngine;

/// <summary>
/// One instance that outlives scene loads; later copies destroy themselves. Start runs CustomStart.
/// </summary>
public class PersistentLocalSingleton<T> : MonoBehaviour where T : Component
{
	protected static T _instance;

	protected virtual void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		CustomStart();
	}

	protected virtual void CustomStart()
	{
	}
}
