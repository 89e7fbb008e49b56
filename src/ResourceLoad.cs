using System.Collections;
using UnityEngine;

// Loads an asset in the background; the caller yields on it until it is in memory.
public static class ResourceLoad
{
    public static IEnumerator LoadingAssetEnumerator(string path, string name)
    {
        ResourceRequest request = Resources.LoadAsync(path + name);
        while (!request.isDone)
        {
            yield return null;
        }
    }
}
