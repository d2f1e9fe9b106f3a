/*
 * The first read of Instance adds a new component of type T to a new GameObject named after T, and
 * later reads return that same component.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour singleton class.
/// </summary>

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : Component 
{
	protected static T instance;
	
	public static T Instance {
		get {
			if (instance == null) {
				var game = new GameObject(typeof(T).FullName);
				instance = game.AddComponent(typeof(T)) as T;
			}
			return instance;
		}
	}
}
