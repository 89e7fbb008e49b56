using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The game's managers by type, made on first request: a component one is found in the scene or
// made on an object of its own.
public static class Facade
{
    private static readonly Dictionary<Type, object> managers = new Dictionary<Type, object>();

    public static T Instance<T>() where T : class
    {
        object manager;
        if (!managers.TryGetValue(typeof(T), out manager) || (manager is UnityEngine.Object unityObject && unityObject == null))
        {
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                UnityEngine.Object found = UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(c => c is T);
                manager = found != null ? found : new GameObject(typeof(T).Name).AddComponent(typeof(T));
            }
            else
            {
                manager = Activator.CreateInstance(typeof(T));
            }
            managers[typeof(T)] = manager;
        }
        return (T)manager;
    }
}
