/*
 * Keeps the first instance of T to reach Awake; later instances destroy their own component, so
 * Instance still points to the first.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T:MonoBehaviour
{
    private static T instance;
    public static T Instance { get { return instance; } }
    public virtual void Awake()
    {
        InitSingleton();
    }

    private void InitSingleton()
    {
        if (instance) {
            Destroy(this);
            return; 
        }
        instance = this as T;
    }
}
