using Facebook.Unity;
using UnityEngine;
using ixdato.debug;

namespace quarolio
{
    /// <summary>
    /// 用于获取Deep linking的数据（用户推广游戏安装）
    /// </summary>
    public class FacebookDeeplink
    {
        /// <summary>
        /// Static entry point; the class keeps no state between calls.
        /// </summary>
        public static void Check()
        {
        }

        //Deeplink信息回调方法
        private static void DeepLinkCallback(IAppLinkResult result)
        {
        }
    }

}
