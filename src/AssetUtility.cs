using UnityEngine;

// Makes a copy of a prefab under Resources.
public static class AssetUtility
{
    public static GameObject Instantiate(string path, Transform parent)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        return prefab != null ? Object.Instantiate(prefab, parent) : new GameObject(path);
    }
}
