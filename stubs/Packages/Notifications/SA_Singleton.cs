// Stand-in for the Android native plugin: its singleton base, created on first use.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T instance
	{
		get {
			if (_instance == null) {
				_instance = (T)Object.FindObjectOfType(typeof(T));
				if (_instance == null) {
					GameObject go = new GameObject();
					go.name = typeof(T).Name;
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
