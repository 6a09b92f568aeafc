using UnityEngine;

/// <summary>
/// The one instance of a component in the scene: found there, or created on a new GameObject when
/// none exists.
/// </summary>
public static class Singleton<T> where T : Component
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so a new scene finds its own.
			if (instance == null) {
				instance = Object.FindObjectOfType(typeof(T)) as T;
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
