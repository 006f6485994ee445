using UnityEngine;

/// <summary>
/// Gives each T one ScriptableObject instance, created when the static field initialises.
/// </summary>
public abstract class CustomSingleton<T> : ScriptableObject where T : ScriptableObject
{
	protected static readonly T _instance = CreateInstance<T>();

	public static T Instance => _instance;
}
