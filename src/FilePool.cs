using UnityEngine;

// Makes objects from the prefabs under Resources.
public static class FilePool
{
    public static GameObject SpawnGameObject(string path)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path));
    }
}
