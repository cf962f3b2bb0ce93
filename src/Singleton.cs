using UnityEngine;

/// <summary>
/// Base of the managers: Instance gives the active object of type T, or makes one. Once the
/// application is quitting it gives null.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	public static bool applicationIsQuitting;

	public static T Instance {
		get {
			if (applicationIsQuitting)
				return null;
			T instance = FindObjectOfType<T>();
			if (instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
