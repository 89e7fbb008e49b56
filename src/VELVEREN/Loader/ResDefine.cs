using UnityEngine;

namespace VELVEREN.Loader
{
    // Where resources come from: asset bundles in ABDictionary, or else the Resources folder.
    public static class ResDefine
    {
        public static bool USE_ASSET_BUNDLE = false;

        public static string ABDictionary
        {
            get { return Application.streamingAssetsPath + "/ab"; }
        }
    }
}
