using UnityEngine;

// Shared helpers of the in-battle screens.
public static class CommonTools
{
    // Makes an object of a prefab (under Resources), named name, and gives its T (added when
    // the prefab has none); kept across scenes when asked.
    public static T GetPrefabResources<T>(string path, string name, bool keep) where T : Component
    {
        GameObject go = Object.Instantiate(Resources.Load<GameObject>(path));
        go.name = name;
        if (keep)
        {
            Object.DontDestroyOnLoad(go);
        }
        return go.GetOrAddComponent<T>();
    }
}
