using System.Collections.Generic;
using UnityEngine;

namespace AW.Module
{
    // Texts by key, read once from Resources/Config/LanguageKeys ("KEY=format" lines) and formatted
    // with the arguments; a key the file lacks is shown as the key.
    public static class Language
    {
        private static Dictionary<string, string> texts;

        public static string Get(string key, params object[] args)
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                TextAsset asset = Resources.Load<TextAsset>("Config/LanguageKeys");
                foreach (string line in asset.text.Split('\n'))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            string format;
            return string.Format(texts.TryGetValue(key, out format) ? format : key, args);
        }
    }
}
