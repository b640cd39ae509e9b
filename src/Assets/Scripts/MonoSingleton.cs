using UnityEngine;

/// <summary>
/// Base of the game's managers: each sets Instance in its Awake or Start, and the others read X.Instance.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    public static T Instance;
}
