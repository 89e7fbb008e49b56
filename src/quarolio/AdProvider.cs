using System;
using System.Reflection;
using UnityEngine;

namespace quarolio
{
    public abstract class AdProvider
    {
        public float LastAdClosedTime { get; protected set; }

        public abstract bool IsSdkInitialized { get; }

        // banner
        public abstract AdState GetBannerState();
        public abstract void CreateBanner(Action<string, float> OnBannerLoaded = null);
        public abstract void DestoryBanner();
        public abstract void SetBannerVisible(bool visible);


        // interstitial ad
        public abstract AdState GetInterstitialAdState();
        public abstract void LoadInterstitialAd();
        public abstract void ShowInterstitialAd(Action OnClose = null);

        // rewarded ad
        public abstract bool HasLoadedRewardedAd();
        public abstract void LoadRewardedAd();
        public abstract void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, 
            float timeout = AdManager.REWARDEDAD_LOADED_ERROR_TIMEOUT);
        public abstract void CancelRewardedAdLoadAndPlay();

        //for fake ads
        public abstract bool HasLoadedFakeRwdAd();
        public abstract void LoadFakeRwdAd();
        public abstract void LoadAndShowFakeRwdAd(Action<bool> fakeRwdCallback, float timeout = AdManager.REWARDEDAD_LOADED_ERROR_TIMEOUT);
        public abstract void CancelFakeRwdAdLoadAndPlay();

        public void InvokeEvent(string funcName, string[] strArgs)
        {
            try
            {
                GetType().GetMethod(funcName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Invoke(this, new object[] { strArgs });
            }
            catch ( Exception e)
            {
#if UNITY_EDITOR
                Debug.LogError(e.Message);
#endif                
            }
        }    
    }
}
