using UnityEngine;

namespace AW.Unities
{
    // Loads a resource and puts a copy of it in the scene.
    public static class Fileio
    {
        public static Object LoadResource(string path)
        {
            Object res = Resources.Load(path);
            return res == null ? null : Object.Instantiate(res);
        }
    }
}
