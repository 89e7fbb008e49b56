using UnityEngine;

namespace VELVEREN
{
    // The build's channel, platform and development kind, which name the resource folders.
    public static partial class CoreBase
    {
        public static string Channel = "official";
        public static string Platform = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
        // 0 is the release build; other values are development kinds.
        public static int Development = 0;
    }
}
