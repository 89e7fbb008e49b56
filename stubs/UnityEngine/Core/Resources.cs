// Stand-in for UnityEngine's Resources, TextAsset, AssetBundle and JsonUtility (engine not available): files under EngineLoop.ResourcesPath load as TextAssets; anything else comes back as a blank placeholder asset.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] data = new byte[0];

        public string text => Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (EngineLoop.assets.TryGetValue((path, type), out Object cached) && cached)
                return cached;
            string found = Find(path);
            string name = Path.GetFileName(path);
            Object asset;
            if (found != null && type.IsAssignableFrom(typeof(TextAsset)))
                asset = new TextAsset { data = File.ReadAllBytes(found) };
            else if (type == typeof(TextAsset))
                return null;
            else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false, false);
                asset = type == typeof(Object) || type == typeof(GameObject) ? go : go.AddComponent(type);
            }
            else if (type.IsAbstract)
                return null;
            else
                asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return EngineLoop.assets[(path, type)] = asset;
        }

        static string Find(string path)
        {
            string dir = EngineLoop.ResourcesPath;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1 && dir != null; i++)
                dir = Directory.Exists(dir) ? Directory.GetDirectories(dir).FirstOrDefault(d => Same(Path.GetFileName(d), parts[i])) : null;
            return dir == null || !Directory.Exists(dir) ? null
                : Directory.GetFiles(dir).Where(f => Same(Path.GetFileNameWithoutExtension(f), parts[^1]) && !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static ResourceRequest LoadAsync(string path) => LoadAsync<Object>(path);

        /// <summary>
        /// Loads at once during this call and only marks the request ready one frame later; Unity
        /// loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { loaded = Load<T>(path), readyFrame = Time.frameCount + 1 };

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        /// <summary>
        /// Does nothing here, so the asset stays in the cache that Load reads; Unity's UnloadAsset
        /// frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Always null in this stub; Unity returns null only when the file can't be loaded as a
        /// bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => null;

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { readyFrame = Time.frameCount + 1 };

        public Object LoadAsset(string name) => null;

        public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest();

        public AssetBundleRequest LoadAllAssetsAsync() => new AssetBundleRequest();

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle => null;
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset => null;
        public Object[] allAssets => new Object[0];
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        /// <summary>
        /// System.Text.Json with these options also writes public properties, while Unity's
        /// JsonUtility writes fields only.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
