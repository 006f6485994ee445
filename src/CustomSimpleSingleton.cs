/// <summary>
/// Gives each subclass type T one eagerly created instance, shared through Instance.
/// </summary>
public abstract class CustomSimpleSingleton<T> where T : class, new()
{
	protected static readonly T _instance = new T();

	public static T Instance => _instance;
}
