using UnityEngine;

// Loads prefabs of the game's bundles: here they load from Resources by their path.
public static class AWUtils
{
    public static GameObject LoadPrefabFromAssetBundle(string path)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path));
    }
}
