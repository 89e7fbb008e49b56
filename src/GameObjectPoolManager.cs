/*
 * Hands out a copy for each resource name, reusing any pooled copy that is inactive and otherwise
 * loading and creating a new one; a copy goes back to the pool by being deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

// Pooled copies of the effect prefabs under Resources: a copy that has gone inactive is used again.
public static class GameObjectPoolManager
{
    private static readonly Dictionary<string, List<GameObject>> sPools = new Dictionary<string, List<GameObject>>();

    public static GameObject Instantiate(string name, Vector3 pos, Quaternion rot)
    {
        List<GameObject> pool;
        if (!sPools.TryGetValue(name, out pool))
            sPools[name] = pool = new List<GameObject>();
        // Destroyed copies compare equal to null, so they are dropped before the search reads
        // them.
        pool.RemoveAll(go => go == null);
        GameObject obj = pool.Find(go => !go.activeSelf);
        if (obj == null)
        {
            GameObject prefab = Resources.Load<GameObject>(name);
            // With no prefab at that path, an empty object of that name is pooled instead.
            obj = prefab != null ? Object.Instantiate(prefab) : new GameObject(name);
            pool.Add(obj);
        }
        obj.transform.position = pos;
        obj.transform.rotation = rot;
        obj.SetActive(true);
        return obj;
    }
}
