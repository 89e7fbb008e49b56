/*
 * Fetches the Facebook app link that led to the install and hands its URL to
 * AdjuestHelper.LogFBDeeplink. If the FB SDK is not ready it is initialized first. A PlayerPrefs
 * flag stops later calls after the first answer.
 */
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
        public static void Check()
        {
            // The link that installed the game is read once per install.
            if (PlayerPrefs.GetInt(GlobalSetting.FACEBOOK_DEEPLINKING_KEY, 0) == 1)
            {
                return;
            }
            if (FB.IsInitialized)
            {
                FB.GetAppLink(DeepLinkCallback);
            }
            else
            {
                // GetAppLink needs an initialized SDK, so it runs from Init's completion callback.
                FB.Init(() => FB.GetAppLink(DeepLinkCallback));
            }
        }

        //Deeplink信息回调方法
        private static void DeepLinkCallback(IAppLinkResult result)
        {
            // The flag is set before the URL check, so an answer without a URL still counts as
            // done and is not requested again.
            PlayerPrefs.SetInt(GlobalSetting.FACEBOOK_DEEPLINKING_KEY, 1);
            if (!string.IsNullOrEmpty(result.Url))
            {
                AdjuestHelper.LogFBDeeplink(result.Url);
            }
        }
    }

}
