/*
 * Returns one shared T. The first read caches a T already in the scene, or else builds a
 * GameObject named "_" plus the type name, holding a new T that survives scene loads. Quitting
 * clears the cache.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;
	
	public static T Instance {

		get{

			if (instance == null) {	

		//No Registered
				instance = GameObject.FindObjectOfType<T> ();

				if (instance == null) {
				//No Object
				//Create GameObject which has
               
					GameObject container = new GameObject(); //GameObject

					instance = container.AddComponent<T>(); 

				   container.name = "_" + typeof( T ).ToString(); 

					DontDestroyOnLoad (container);
			
				}

			}

			return instance;
		}
	}

    void OnApplicationQuit()
    {
        instance = null;
    }


}
