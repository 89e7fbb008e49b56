using UnityEngine;

namespace quarolio
{
    // Finding objects under an object by path.
    public static class transformEx
    {
        public static GameObject go(GameObject root, string path)
        {
            return root.transform.Find(path).gameObject;
        }
    }
}
