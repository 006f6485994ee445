// Stand-in for the audio toolkit: its singleton base, found among the active objects.
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get {
			if (_instance == null)
				_instance = (T)Object.FindObjectOfType(typeof(T));
			return _instance;
		}
	}

	public static bool DoesInstanceExist()
	{
		return Instance != null;
	}
}
