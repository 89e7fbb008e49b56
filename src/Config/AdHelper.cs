using System.Collections.Generic;
using UnityEngine;
using quarolio;

namespace Config
{
    // Where each kind of ad is shown.
    public enum EPutType
    {
        BANNER,
        INTERSTITIAL,
        REWARDVIDEO
    }

    // The ad networks of the game's configuration: which network serves each kind of ad, and the providers made for them.
    public static class AdHelper
    {
        public enum PdrIndex
        {
            ByteDance,
            MoPub,
            ADpopcorn,
            IronSource,
            Test
        }

        public static bool ENABLE_TEST = false;
        public static string rewardID = "DefaultRewardedVideo";
        public static int rewardNum = 1;

        public static Dictionary<EPutType, PdrIndex> AdPdrs = new Dictionary<EPutType, PdrIndex>
        {
            { EPutType.BANNER, PdrIndex.IronSource },
            { EPutType.INTERSTITIAL, PdrIndex.IronSource },
            { EPutType.REWARDVIDEO, PdrIndex.IronSource }
        };

        public static bool IsAdConfigValid()
        {
            return AdPdrs.Count > 0;
        }

        // No provider of the game's own serves MoPub or ADpopcorn, so those get none.
        public static AdProvider CreateAdProvider(PdrIndex index, Transform parent)
        {
            switch (index)
            {
                case PdrIndex.ByteDance:
                    return new BytedanceAdProvider();
                case PdrIndex.IronSource:
                    return new IronsrcAdProvider();
                default:
                    return null;
            }
        }

        // -1 (no network) when the kind of ad has none configured.
        public static PdrIndex GetAdPdr(EPutType type)
        {
            PdrIndex index;
            return AdPdrs.TryGetValue(type, out index) ? index : (PdrIndex)(-1);
        }
    }

    // The scripted side of the ads: banned networks, the object that runs ad coroutines, and the reward report.
    public static class LuaHelper
    {
        public static HashSet<int> BanedPdrs = new HashSet<int>();

        public static bool HasBanedPdr(int pdr)
        {
            return BanedPdrs.Contains(pdr);
        }

        public static MonoBehaviour GetMainProxy()
        {
            return AdManager.instance;
        }

        public static void ReceiveAdsRewards(bool success, string rewardId, int rewardNum)
        {
            Debug.Log("Ads reward: " + success + " " + rewardId + " x" + rewardNum);
        }
    }
}
