// Stand-in for UnityEngine's Material and Shader (engine not available): property values and keywords held in dictionaries; no GPU.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly HashSet<string> globalKeywords = new HashSet<string>();

        /// <summary>
        /// Returns a new Shader for any name, unlike Unity, which returns null when no shader has
        /// that name.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }

        public static void EnableKeyword(string keyword)
        {
            globalKeywords.Add(keyword);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Shader shader { get; set; }

        public Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            values = new Dictionary<string, object>(source.values);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string name, T fallback)
        {
            object v;
            return values.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        /// <summary>
        /// Only properties set on this material count here, unlike Unity, which checks the
        /// properties the shader declares.
        /// </summary>
        public bool HasProperty(string name)
        {
            return values.ContainsKey(name);
        }

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        public float GetFloat(string name)
        {
            return Get(name, 0f);
        }

        public void SetColor(string name, Color value)
        {
            values[name] = value;
        }

        Color GetColor(string name)
        {
            return Get(name, Color.white);
        }

        public void SetVector(string name, Vector4 value)
        {
            values[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            values[name] = value;
        }

        Texture GetTexture(string name)
        {
            return Get<Texture>(name, null);
        }
    }
}
