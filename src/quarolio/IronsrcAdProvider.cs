using System;
using UnityEngine;


namespace quarolio
{
    public class IronsrcAdProvider : AdProvider
    {
        public const string APP_KEY = "YOUR_IRONSOURCE_APP_KEY";

        /// <summary>
        /// Each ad state starts at None and is assigned nowhere in this class, so the matching
        /// Get...State method keeps returning None.
        /// </summary>
        private bool initDone = false;
        private AdState bannerState = AdState.None;
        private AdState interstitialState = AdState.None;
        private Coroutine interstitialCor;
        private Action<bool> interstitialCallback;
        private Action OnInterstitialAdClose;
        private AdState rewardedState = AdState.None;
        private Coroutine rewardedCor;
        private Action<bool, string, int> rewardedCallback;

        #region Common
        /// <summary>
        /// Always reports false, so callers that gate ad loading or showing on initialization will
        /// skip this provider.
        /// </summary>
        public override bool IsSdkInitialized {
            get {
                return false;
            }
        }

        public void ListenEvents()
        {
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

        private void BannerAdLoadedEvent()
        {
        }

        public override void SetBannerVisible(bool visible)
        {
        }
        #region Public

        public override void CreateBanner(Action<string, float> OnBannerLoaded = null)
        {
        }

        private void ShowAndroidBanner()
        {
        }

        /// <summary>
        /// Returns the tracked banner state as is; no SDK query is made.
        /// </summary>
        public override AdState GetBannerState()
        {
            return bannerState;
        }

        public override void DestoryBanner()
        {
        }
        #endregion Public
        #endregion Banner

        #region Interstitial
        private void InterstitialAdClosedEvent()
        {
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
        }

        private void InterstitialAdLoadFailedEvent(IronSourceError err)
        {
        }

        private void InterstitialAdShowSucceededEvent()
        {
        }

        /// <summary>
        /// Returns the tracked interstitial state as is; no SDK query is made.
        /// </summary>
        public override AdState GetInterstitialAdState()
        {
            return interstitialState;
        }

        public override void LoadInterstitialAd()
        {
        }

        public override void ShowInterstitialAd(Action OnClose = null)
        {
        }

        #endregion Interstitial

        #region Rewarded Video
        private void RewardedVideoAdShowFailedEvent(IronSourceError err)
        {
        }

        private void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
        {
        }

        private void RewardedVideoAdEndedEvent()
        {
        }

        private void RewardedVideoAdStartedEvent()
        {
        }

        private void RewardedVideoAvailabilityChangedEvent(bool available)
        {
        }

        private void RewardedVideoAdClosedEvent()
        {
        }

        private void RewardedVideoAdClickedEvent(IronSourcePlacement placement)
        {
        }

        private void RewardedVideoAdOpenedEvent()
        {
        }

        public override void LoadRewardedAd()
        {
        }

        /// <summary>
        /// Always false, so callers polling for a ready rewarded ad from this provider never see
        /// one.
        /// </summary>
        public override bool HasLoadedRewardedAd()
        {
            return false;
        }

        /// <summary>
        /// The callback follows the shared AdProvider signature of a success flag, a string and an
        /// int; the timeout defaults to 15 seconds.
        /// </summary>
        public override void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, float timeout = 15f)
        {
        }

        public override void CancelRewardedAdLoadAndPlay()
        {
        }

        /// <summary>
        /// Always false, matching HasLoadedRewardedAd.
        /// </summary>
        public override bool HasLoadedFakeRwdAd()
        {
            return false;
        }

        public override void LoadFakeRwdAd()
        {
        }

        /// <summary>
        /// Takes the same 15-second default timeout as LoadAndShowRewardedAd.
        /// </summary>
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
