using UnityEngine;

namespace AW.Res
{
    // Where downloaded resources live: the persistent data folder and its localcache.
    public static class Resource
    {
        public static string RootURL(bool asUrl)
        {
            return (asUrl ? "file://" : "") + Application.persistentDataPath;
        }

        public static string GenMobileURL(string relativePath)
        {
            return RootURL(false) + "/localcache/" + relativePath;
        }

        public static string abDirPath(int version)
        {
            return RootURL(false) + "/localcache/ab_" + version;
        }
    }
}
