using UnityEngine;

// The one instance of a MonoBehaviour: the last one awoken, or one made on its own object when asked for.
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                go.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected void Awake()
    {
        _instance = (T)this;
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}
