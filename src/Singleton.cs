using System;

// The one shared instance of a plain (non-MonoBehaviour) class, made on first use.
public class Singleton<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }

    public static T getInstance()
    {
        return Instance;
    }

    // Runs the action only when the instance has been made already.
    public static void IntanceExist(Action<T> action)
    {
        if (_instance != null)
        {
            action(_instance);
        }
    }

    public static R IntanceExist<R>(Func<T, R> func, R fallback = default(R))
    {
        return _instance != null ? func(_instance) : fallback;
    }
}
