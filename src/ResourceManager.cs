using System.IO;
using UnityEngine;

// Loads assets by their project path (the part after Assets/GameAssets/ lies under Resources) and lets them go.
public class ResourceManager : Singleton<ResourceManager>
{
    public T load<T>(string path) where T : Object
    {
        return Resources.Load<T>(Path.ChangeExtension(path.Replace("Assets/GameAssets/", ""), null));
    }

    public Object GetResource(string path, System.Type type)
    {
        return Resources.Load(Path.ChangeExtension(path.Replace("Assets/GameAssets/", ""), null), type);
    }

    public void Recycle(Object asset)
    {
        Resources.UnloadAsset(asset);
    }
}
