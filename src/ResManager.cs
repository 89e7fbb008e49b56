// Loads an asset by its folder and name from the game's resources.
using UnityEngine;

public class ResManager : Singleton<ResManager>
{
    public T LoadAsset<T>(string path, string name) where T : Object
    {
        return Resources.Load<T>(path + "/" + name);
    }
}
