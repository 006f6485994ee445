// Stand-in for the iOS native plugin: its singleton base, created on first use.
public class ISN_Singleton<T> : SA_Singleton<T> where T : UnityEngine.MonoBehaviour
{
}
