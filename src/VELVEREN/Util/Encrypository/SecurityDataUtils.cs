using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace VELVEREN.Util.Encrypository
{
    // Reads one value from a JSON object file of key/value pairs (stored as plain JSON in this build).
    public static class SecurityDataUtils
    {
        public static TValue SafeReadJson<TKey, TValue>(string path, TKey key)
        {
            return JsonConvert.DeserializeObject<Dictionary<TKey, TValue>>(File.ReadAllText(path))[key];
        }

        // val is 0 when the file does not exist.
        public static void SafeReadJson(string path, string key, out int val)
        {
            val = File.Exists(path) ? SafeReadJson<string, int>(path, key) : 0;
        }
    }
}
