/*
 * Lazy singleton base class. The first read of instance caches an existing scene object of type T,
 * or creates a new GameObject named after the type and adds T to it.
 */
using UnityEngine;

public abstract class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	
	protected Singletone() {  }
	
	private static T _instance;
	
	public static T instance
	{
		get { 
			
			if(_instance == null) {
				
				_instance = FindObjectOfType(typeof(T)) as T;
				
				if(_instance == null) {
                    _instance = new GameObject().AddComponent<T>();
		            _instance.gameObject.name = _instance.GetType().Name;
				}
								
			}
			
			return _instance;
		}
	}
	
	public static bool IsDestroyed
	{
		get
		{
			// Unity's null check also treats a destroyed object as null, so this is true after
			// destruction and before the first access.
			if (_instance == null)
			{
				return true;
			}
			
			return false;
		}
	}
	
}
