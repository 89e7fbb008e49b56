using System.Collections.Generic;
using UnityEngine;

// Loads a prefab from Resources once and keeps it by path.
public static class UtilityCachePool
{
    private static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

    public static GameObject Load(string path)
    {
        GameObject prefab;
        if (!cache.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = Resources.Load<GameObject>(path);
            cache[path] = prefab;
        }
        return prefab;
    }
}
