/*
 * Routes banner, interstitial and rewarded-ad calls to one of four ad providers, all created in
 * Awake. On each call it asks AdHelper.GetAdPdr which provider serves that ad type, then forwards
 * to the matching provider. A provider index outside the four cases does nothing or returns a
 * neutral value, except a rewarded load-and-show, which reports a failed reward to LuaHelper. A
 * static instance set in Awake lets other code, such as the required AdPerception component, reach
 * it. Rewarded ads also get a wrapper keyed by placement name, and a test mode that skips
 * providers and answers after a short coroutine delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Config;

namespace quarolio
{
    /// <summary>
    /// Unity adds an AdPerception to the same GameObject when this component is added, so the ad
    /// rules there always run beside this router.
    /// </summary>
    [RequireComponent(typeof(AdPerception))]
    public class AdManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it is null before the first AdManager wakes, and a later AdManager
        /// replaces it.
        /// </summary>
        public static AdManager instance { get; private set; }

        public static AdManager Instance { get { return instance; } }

        // The rewarded ad of a place in the game (pos): whether one is loaded, loading one, and
        // showing it: true only when it was watched through (false when none is loaded).
        public bool IsLoadedRewardAd(string pos) { return HasLoadedRewardedAd; }

        public void LoadRewardAd(string pos) { LoadRewardedAd(); }

        /// <summary>
        /// Nothing is shown or logged when no rewarded ad is loaded. The result only reflects a
        /// callback that has already run by the time LoadAndShowRewardedAd returns; a callback that
        /// fires later sets the captured local but cannot change the value already returned.
        /// </summary>
        public bool ShowRewardAd(string pos)
        {
            if (!HasLoadedRewardedAd)
            {
                return false;
            }
            bool watched = false;
            LoadAndShowRewardedAd((success, rewardId, rewardNum) => watched = success);
            if (watched)
            {
                // The ad event is logged under the placement name only for a watched ad.
                AdjuestHelper.Instance.LogAD(pos, AdjuestHelper.ADType.rewardedAD);
            }
            return watched;
        }
        /// <summary>
        /// This depends only on AdHelper's ad configuration, not on whether any provider SDK has
        /// started.
        /// </summary>
        public static bool IsInitialized {
            get {
                return AdHelper.IsAdConfigValid() == true;
            }
        }
        public static bool NoForcedAds { get; set; } = false;
        /// <summary>
        /// AdPerception checks this flag in Start, on focus and inside its coroutines, and skips
        /// its ad logic while it is false.
        /// </summary>
        public static bool AdEnable = true;

        /// <summary>
        /// This returns the ByteDance provider whatever GetAdPdr says, unlike the routed members
        /// below.
        /// </summary>
        public AdProvider adProvider { get { return _bytedancePdr; } }
  

        private AdProvider _bytedancePdr;
        private AdProvider _mopubPdr;
        private AdProvider _adPrder;
        private AdProvider _ironsourceRdr;
        /// <summary>
        /// 广告id 状态
        /// </summary>
        private Dictionary<string, AdState> _rewardedAdUnits = new Dictionary<string, AdState>();
        /// <summary>
        /// 广告id 超时界限
        /// </summary>
        private Dictionary<string, float> _rewardedAdRequestExpiredTimes = new Dictionary<string, float>();
        public const int REWARDEDAD_ACTIVE_CAPCITY = 1;
        /// <summary>
        /// This is the default timeout for LoadAndShowRewardedAd, passed unchanged to the chosen
        /// provider.
        /// </summary>
        public const float REWARDEDAD_LOADED_ERROR_TIMEOUT = 15f;

        private Action<bool, string, int> OnRewardedAdReward;
        private Coroutine rewardedAdCor;

        #region Common

        /// <summary>
        /// All four providers are built up front, so GetAdPdr can name any of them for any ad type
        /// at call time without a null provider.
        /// </summary>
        private void Awake()
        {
            instance = this;

            // Each provider receives this object's transform from AdHelper.CreateAdProvider.
            _bytedancePdr = AdHelper.CreateAdProvider(AdHelper.PdrIndex.ByteDance, transform);
            _mopubPdr = AdHelper.CreateAdProvider(AdHelper.PdrIndex.MoPub, transform);
            _adPrder = AdHelper.CreateAdProvider(AdHelper.PdrIndex.ADpopcorn, transform);
            _ironsourceRdr = AdHelper.CreateAdProvider(AdHelper.PdrIndex.IronSource, transform);

            rewardedAdCor = null;

            // Clearing the maps makes a re-awakened manager start with no remembered ad units or
            // request deadlines.
            _rewardedAdUnits.Clear();
            _rewardedAdRequestExpiredTimes.Clear();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        #endregion

        #region Banner

        /// <summary>
        /// The provider is looked up again on every read, so the state follows any change in the
        /// banner routing. An unknown provider yields AdState's zero value.
        /// </summary>
        public AdState bannerState {
            get {
                switch(AdHelper.GetAdPdr(EPutType.BANNER)) {
                    case AdHelper.PdrIndex.ByteDance: {
                        return _bytedancePdr.GetBannerState(); 
                        }
                    case AdHelper.PdrIndex.MoPub: {
                        return _mopubPdr.GetBannerState(); 
                        } 
                    case AdHelper.PdrIndex.ADpopcorn: {
                        return _adPrder.GetBannerState(); 
                        } 
                    case AdHelper.PdrIndex.IronSource : {
                        return _ironsourceRdr.GetBannerState(); 
                        }
                    default:
                        return default(AdState);
                }
            }
        }

        /// <summary>
        /// The load callback is handed to the provider untouched. With no matching provider no
        /// banner is made and the callback is never called.
        /// </summary>
        public void CreateBanner(Action<string, float> OnBannerLoaded = null) {
            switch(AdHelper.GetAdPdr(EPutType.BANNER)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.CreateBanner(OnBannerLoaded); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.CreateBanner(OnBannerLoaded); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.CreateBanner(OnBannerLoaded); 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.CreateBanner(OnBannerLoaded); 
                    break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// The banner is destroyed on the provider routed now; if routing changed since
        /// CreateBanner, a banner made by another provider is left alone.
        /// </summary>
        public void DestoryBanner() {
            switch(AdHelper.GetAdPdr(EPutType.BANNER)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.DestoryBanner(); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.DestoryBanner(); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.DestoryBanner(); 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.DestoryBanner(); 
                    break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// This only affects the banner of the provider routed for banners at this moment.
        /// </summary>
        public void SetBannerVisible(bool visible) {
            switch(AdHelper.GetAdPdr(EPutType.BANNER)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.SetBannerVisible(visible); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.SetBannerVisible(visible); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.SetBannerVisible(visible); 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.SetBannerVisible(visible); 
                    break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region InterstitialAd

        /// <summary>
        /// The interstitial routing can differ from the banner routing, because each uses its own
        /// EPutType.
        /// </summary>
        public AdState interstitialAdState {
            get {
                switch(AdHelper.GetAdPdr(EPutType.INTERSTITIAL)) {
                    case AdHelper.PdrIndex.ByteDance: {
                        return _bytedancePdr.GetInterstitialAdState(); 
                        }
                    case AdHelper.PdrIndex.MoPub: {
                        return _mopubPdr.GetInterstitialAdState(); 
                        } 
                    case AdHelper.PdrIndex.ADpopcorn: {
                        return _adPrder.GetInterstitialAdState(); 
                        } 
                    case AdHelper.PdrIndex.IronSource : {
                        return _ironsourceRdr.GetInterstitialAdState(); 
                        }
                    default:
                        return default(AdState);
                }
            }
        }

        /// <summary>
        /// AdPerception calls this on scene changes, on UI close and at battle end so that a later
        /// show finds a loaded ad.
        /// </summary>
        public void LoadInterstitialAd()
        {
            switch(AdHelper.GetAdPdr(EPutType.INTERSTITIAL)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.LoadInterstitialAd(); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.LoadInterstitialAd(); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.LoadInterstitialAd(); 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.LoadInterstitialAd(); 
                    break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// OnClose goes to the provider; with no matching provider it is never called.
        /// </summary>
        public void ShowInterstitialAd(Action OnClose = null)
        {
            switch(AdHelper.GetAdPdr(EPutType.INTERSTITIAL)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.ShowInterstitialAd(OnClose); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.ShowInterstitialAd(OnClose); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.ShowInterstitialAd(OnClose);; 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.ShowInterstitialAd(OnClose); 
                    break;
                    }
                default:
                    break;
            }
        }


        /// <summary>
        /// The value is whatever the routed interstitial provider last recorded, and 0 when no
        /// provider matches.
        /// </summary>
        public float LastAdClosedTime {
            get {
                switch(AdHelper.GetAdPdr(EPutType.INTERSTITIAL)) {
                    case AdHelper.PdrIndex.ByteDance: {
                        return _bytedancePdr.LastAdClosedTime;
                    }
                    case AdHelper.PdrIndex.MoPub: {
                        return _mopubPdr.LastAdClosedTime;
                    }
                    case AdHelper.PdrIndex.ADpopcorn: {
                        return _adPrder.LastAdClosedTime;
                    }
                    case AdHelper.PdrIndex.IronSource : {
                        return _ironsourceRdr.LastAdClosedTime;
                    }
                    default:
                        return 0f;
                }
            }
        }

        #endregion

        #region RewardedAd

        /// <summary>
        /// This is false when no provider matches, so ShowRewardAd then returns false without
        /// trying.
        /// </summary>
        public bool HasLoadedRewardedAd { 
            get {
                switch(AdHelper.GetAdPdr(EPutType.REWARDVIDEO)) {
                    case AdHelper.PdrIndex.ByteDance: {
                        return _bytedancePdr.HasLoadedRewardedAd();
                        }
                    case AdHelper.PdrIndex.MoPub: {
                        return _mopubPdr.HasLoadedRewardedAd();
                        } 
                    case AdHelper.PdrIndex.ADpopcorn: {
                        return _adPrder.HasLoadedRewardedAd();
                        } 
                    case AdHelper.PdrIndex.IronSource : {
                        return _ironsourceRdr.HasLoadedRewardedAd();
                        }
                    default:
                        return false;
                }
            }
        }

        public void LoadRewardedAd()
        {
            switch(AdHelper.GetAdPdr(EPutType.REWARDVIDEO)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.LoadRewardedAd(); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.LoadRewardedAd(); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.LoadRewardedAd();; 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.LoadRewardedAd(); 
                    break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// The callback gets success, a reward id and a reward count from the chosen provider, and
        /// the timeout is passed on unchanged.
        /// </summary>
        public void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, float timeout = REWARDEDAD_LOADED_ERROR_TIMEOUT)
        {
            //for test
            if(AdHelper.ENABLE_TEST) {
                // In test mode no provider is touched and the timeout is ignored; success is
                // reported as true.
                bool hold = true;
                IEnumerator IEDelayReward(bool isHold) {
                    yield return new WaitForSeconds(0.05f);
                    // If the test provider is banned through LuaHelper, the callback is never
                    // invoked.
                    if(LuaHelper.HasBanedPdr((int)AdHelper.PdrIndex.Test)==false) {
                        rewardCallback(isHold, AdHelper.rewardID, AdHelper.rewardNum);
                    }
                }
                // The coroutine runs on the Lua main proxy instead of this object, so it keeps
                // running even if this object is disabled.
                LuaHelper.GetMainProxy().StartCoroutine(IEDelayReward(hold));
                return;                
            }

            switch(AdHelper.GetAdPdr(EPutType.REWARDVIDEO)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.LoadAndShowRewardedAd(rewardCallback, timeout); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.LoadAndShowRewardedAd(rewardCallback, timeout); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.LoadAndShowRewardedAd(rewardCallback, timeout);; 
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.LoadAndShowRewardedAd(rewardCallback, timeout); 
                    break;
                    }
                default:
                    // With no provider, the failure goes straight to LuaHelper with an empty id
                    // and 0 reward, and rewardCallback itself is never called.
                    LuaHelper.ReceiveAdsRewards(false, string.Empty, 0);
                    break;
            }
        }

        /// <summary>
        /// Cancels only on the provider routed for rewarded video now.
        /// </summary>
        public void CancelRewardedAdLoadAndPlay() {
            switch(AdHelper.GetAdPdr(EPutType.REWARDVIDEO)) {
                case AdHelper.PdrIndex.ByteDance: {
                    _bytedancePdr.CancelRewardedAdLoadAndPlay(); 
                    break;
                    }
                case AdHelper.PdrIndex.MoPub: {
                    _mopubPdr.CancelRewardedAdLoadAndPlay(); 
                    break;
                    }
                case AdHelper.PdrIndex.ADpopcorn: {
                    _adPrder.CancelRewardedAdLoadAndPlay();
                    break;
                    }
                case AdHelper.PdrIndex.IronSource : {
                    _ironsourceRdr.CancelRewardedAdLoadAndPlay(); 
                    break;
                    }
                default:
                    break;
            }
        }

        #endregion
    }
}
