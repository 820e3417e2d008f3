/*
 * Instance returns the cached T, else searches the scene for one, else creates a new GameObject
 * with T added; Awake caches this object as the instance.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{

    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject().AddComponent<T>();
                }
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }
}
