/*
 * Wraps the IronSource SDK behind AdProvider for banners, interstitials and rewarded videos. The
 * first public load or create call runs ListenEvents, which hooks SDK events and starts the SDK
 * once. Each ad kind keeps an AdState field that the public calls and the SDK event handlers both
 * write. Callers hear results through one-shot callbacks that the event handlers clear before
 * invoking.
 */
using System;
using UnityEngine;
using Config;


namespace quarolio
{
    public class IronsrcAdProvider : AdProvider
    {
        /// <summary>
        /// Passed to IronSource.Agent.init in ListenEvents.
        /// </summary>
        public const string APP_KEY = "YOUR_IRONSOURCE_APP_KEY";

        /// <summary>
        /// Set true before init is requested, so IsSdkInitialized means events are hooked and init
        /// was asked for, not that the SDK confirmed it.
        /// </summary>
        private bool initDone = false;
        private AdState bannerState = AdState.Nil;
        private AdState interstitialState = AdState.Nil;
        private Coroutine interstitialCor;
        private Action<bool> interstitialCallback;
        /// <summary>
        /// Set by ShowInterstitialAd and consumed once by InterstitialAdClosedEvent.
        /// </summary>
        private Action OnInterstitialAdClose;
        private AdState rewardedState = AdState.Nil;
        private Coroutine rewardedCor;
        /// <summary>
        /// Whichever of the rewarded, closed or show-failed events fires first takes this callback.
        /// If the reward comes first, the caller hears true once and the later close finds null. If
        /// the close comes first, the caller hears false and the reward is lost.
        /// </summary>
        private Action<bool, string, int> rewardedCallback;
        private Action<string, float> bannerLoadedCallback;
        public const string BANNER_PLACEMENT = "DefaultBanner";

        #region Common
        public override bool IsSdkInitialized {
            get {
                return initDone;
            }
        }

        /// <summary>
        /// CreateBanner, LoadInterstitialAd and LoadRewardedAd all call this. The guard keeps
        /// repeat calls from adding the handlers twice, which would make each event run twice.
        /// </summary>
        public void ListenEvents()
        {
            if (initDone)
            {
                return;
            }
            initDone = true;
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
            IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
            IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
            IronSourceEvents.onBannerAdLoadedEvent += BannerAdLoadedEvent;
            IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
            IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
            IronSource.Agent.init(APP_KEY);
        }

        #region Banner
        private void BannerAdLeftApplicationEvent()
        {
        }

        private void BannerAdScreenDismissedEvent()
        {
        }

        private void BannerAdScreenPresentedEvent()
        {
        }

        private void BannerAdClickedEvent()
        {
        }

        private void BannerAdLoadFailedEvent(IronSourceError err)
        {
        }

        // The banner shows as it loads; the creator hears its placement and height.
        private void BannerAdLoadedEvent()
        {
            bannerState = AdState.Shown;
            // The callback is copied and cleared before the call. A callback that itself calls
            // CreateBanner then keeps its new callback instead of having it wiped.
            Action<string, float> callback = bannerLoadedCallback;
            bannerLoadedCallback = null;
            callback?.Invoke(BANNER_PLACEMENT, IronSourceBannerSize.BANNER.Height);
        }

        // Only a loaded banner is shown or hidden.
        public override void SetBannerVisible(bool visible)
        {
            // In Nil or Request nothing happens. Hiding while the banner still loads is dropped,
            // so it appears anyway once loaded.
            if (bannerState != AdState.Shown && bannerState != AdState.Hide)
            {
                return;
            }
            if (visible)
            {
                IronSource.Agent.displayBanner();
            }
            else
            {
                IronSource.Agent.hideBanner();
            }
            // Stores the last visibility asked for, so a later call still passes the check above.
            bannerState = visible ? AdState.Shown : AdState.Hide;
        }
        #region Public

        public override void CreateBanner(Action<string, float> OnBannerLoaded = null)
        {
            ListenEvents();
            bannerLoadedCallback = OnBannerLoaded;
            // Stays Request until BannerAdLoadedEvent marks it Shown; no handler for load failure
            // is subscribed.
            bannerState = AdState.Request;
            IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);
        }

        private void ShowAndroidBanner()
        {
        }

        public override AdState GetBannerState()
        {
            return bannerState;
        }

        public override void DestoryBanner()
        {
            // Back to Nil, so SetBannerVisible ignores calls until CreateBanner runs again.
            IronSource.Agent.destroyBanner();
            bannerState = AdState.Nil;
        }
        #endregion Public
        #endregion Banner

        #region Interstitial
        private void InterstitialAdClosedEvent()
        {
            interstitialState = AdState.Close;
            // realtimeSinceStartup ignores Time.timeScale, so the stamp holds while the game is
            // paused.
            LastAdClosedTime = Time.realtimeSinceStartup;
            Action onClose = OnInterstitialAdClose;
            OnInterstitialAdClose = null;
            onClose?.Invoke();
        }

        private void InterstitialAdOpenedEvent()
        {
        }

        private void InterstitialAdClickedEvent()
        {
        }

        private void InterstitialAdShowFailedEvent(IronSourceError err)
        {
        }

        private void InterstitialAdReadyEvent()
        {
            // Set by the SDK event, not by LoadInterstitialAd, which only moves the state to
            // Request.
            interstitialState = AdState.Loaded;
        }

        private void InterstitialAdLoadFailedEvent(IronSourceError err)
        {
        }

        private void InterstitialAdShowSucceededEvent()
        {
        }

        public override AdState GetInterstitialAdState()
        {
            return interstitialState;
        }

        public override void LoadInterstitialAd()
        {
            ListenEvents();
            interstitialState = AdState.Request;
            IronSource.Agent.loadInterstitial();
        }

        public override void ShowInterstitialAd(Action OnClose = null)
        {
            // When no ad is ready this returns silently: OnClose is never called and the state is
            // unchanged.
            if (!IronSource.Agent.isInterstitialReady())
            {
                return;
            }
            // Replaces any close callback still pending from an earlier show.
            OnInterstitialAdClose = OnClose;
            interstitialState = AdState.Shown;
            IronSource.Agent.showInterstitial();
        }

        #endregion Interstitial

        #region Rewarded Video
        private void RewardedVideoAdShowFailedEvent(IronSourceError err)
        {
            rewardedState = AdState.Failure;
            Action<bool, string, int> callback = rewardedCallback;
            rewardedCallback = null;
            callback?.Invoke(false, string.Empty, 0);
        }

        private void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
        {
            Action<bool, string, int> callback = rewardedCallback;
            rewardedCallback = null;
            callback?.Invoke(true, placement.getPlacementName(), placement.getRewardAmount());
        }

        private void RewardedVideoAdEndedEvent()
        {
        }

        private void RewardedVideoAdStartedEvent()
        {
        }

        private void RewardedVideoAvailabilityChangedEvent(bool available)
        {
            // The SDK's availability event, not LoadRewardedAd, moves the state between Loaded and
            // Failure.
            rewardedState = available ? AdState.Loaded : AdState.Failure;
        }

        private void RewardedVideoAdClosedEvent()
        {
            rewardedState = AdState.Close;
            LastAdClosedTime = Time.realtimeSinceStartup;
            Action<bool, string, int> callback = rewardedCallback;
            rewardedCallback = null;
            callback?.Invoke(false, string.Empty, 0);
        }

        private void RewardedVideoAdClickedEvent(IronSourcePlacement placement)
        {
        }

        private void RewardedVideoAdOpenedEvent()
        {
        }

        /// <summary>
        /// No load is requested here. This only hooks events and marks Loaded if the SDK already
        /// holds a video; otherwise the state is left as it was.
        /// </summary>
        public override void LoadRewardedAd()
        {
            ListenEvents();
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                rewardedState = AdState.Loaded;
            }
        }

        public override bool HasLoadedRewardedAd()
        {
            // False until ListenEvents has run, whatever the SDK holds.
            return initDone && IronSource.Agent.isRewardedVideoAvailable();
        }

        public override void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, float timeout = 15f)
        {
            // On the very first call, ListenEvents has only just started the SDK, so a video is
            // rarely available yet. In that case rewardCallback runs at once with false, an empty
            // name and 0.
            LoadRewardedAd();
            if (!HasLoadedRewardedAd())
            {
                rewardCallback(false, string.Empty, 0);
                return;
            }
            // Stored only after the availability check, so the early-failure path above never
            // touches this field.
            rewardedCallback = rewardCallback;
            rewardedState = AdState.Shown;
            IronSource.Agent.showRewardedVideo(AdHelper.rewardID);
        }

        public override void CancelRewardedAdLoadAndPlay()
        {
            // Later events then find no callback, and the caller hears nothing; the state is left
            // unchanged.
            rewardedCallback = null;
        }

        /// <summary>
        /// No fake rewarded ads here: this reports none, the load and cancel calls do nothing, and
        /// fakeRwdCallback is never invoked.
        /// </summary>
        public override bool HasLoadedFakeRwdAd()
        {
            return false;
        }

        public override void LoadFakeRwdAd()
        {
        }

        public override void LoadAndShowFakeRwdAd(Action<bool> fakeRwdCallback, float timeout = 15f)
        {
        }

        public override void CancelFakeRwdAdLoadAndPlay()
        {
        }
        #endregion Rewarded Video
        #endregion Common
    }

}
