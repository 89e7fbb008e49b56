using UnityEngine;

namespace neotodo
{
    // Loads assets by path (under Resources); the loaded asset is taken as the type wanted.
    public static class ResMgr
    {
        public class LoadedAsset
        {
            public Object asset;

            public T ToObject<T>() where T : Object
            {
                return asset as T;
            }
        }

        public static LoadedAsset Load(string path)
        {
            return new LoadedAsset { asset = Resources.Load(path) };
        }
    }
}
