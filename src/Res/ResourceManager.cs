using UnityEngine;

namespace Res
{
    // Loads an asset of the bundles by its project path.
    public static class ResourceManager
    {
        public static Object LoadBundledAsset(string path)
        {
            return global::ResourceManager.Instance.load<Object>(path);
        }
    }
}
