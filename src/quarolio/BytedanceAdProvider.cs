using System;
using System.Collections;
using ByteDance.Union;
using UnityEngine;

namespace quarolio
{
	public class BytedanceAdProvider : AdProvider
	{
		public override bool IsSdkInitialized
		{
			get
			{
				return default;
            }
		}

		private AdNative adNative
		{
			get
			{
				return default;
			}
		}

		/// <summary>
		/// Both ad slots start unloaded, with no SDK handle, no loaded ad, no pending callback and
		/// no running coroutine.
		/// </summary>
		public BytedanceAdProvider()
		{
			this._isSdkInitialized = false;
			this._adNative = null;
			this.fullScreenVideoAd = null;
			this.interstitialAdState = AdState.Nil;
			this.OnInterstitialAdClose = null;
			this.rewardedAd = null;
			this.rewardedAdState = AdState.Nil;
			this.rewardedAdCor = null;
			this.rewardedAdCallback = null;
		}

		public void Init()
		{
		}

		public override AdState GetBannerState()
		{
			return default(AdState);
		}

		public override void CreateBanner(Action<string, float> OnBannerLoaded = null)
		{
		}

		public override void DestoryBanner()
		{
		}

		public override void SetBannerVisible(bool visible)
		{
		}

		private bool HasLoadedInterstitialAd
		{
			get
			{
				return default;
			}
		}

		public override AdState GetInterstitialAdState()
		{
			return default(AdState);
		}

		public override void LoadInterstitialAd()
		{
		}

		public override void ShowInterstitialAd(Action OnClose = null)
		{
		}

		public override bool HasLoadedFakeRwdAd()
		{
			return default;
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

		public override bool HasLoadedRewardedAd()
		{
			return default;
		}

		public override void LoadRewardedAd()
		{
		}

		/// <summary>
		/// The callback's bool, string and int match the verify flag, reward name and reward amount
		/// that the interaction listener stores.
		/// </summary>
		public override void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, float timeout = 15f)
		{
		}

		public override void CancelRewardedAdLoadAndPlay()
		{
		}

		private IEnumerator LoadAndShowRewardedAdAsync(Action<bool, string, int> callback, float timeout)
		{
			return default;
		}

		private void ShowRewardedAd()
		{
		}

		private bool _isSdkInitialized;

		private AdNative _adNative;

		private const int APP_ID = 0;

		private const string APP_NAME = "全民神枪手-安卓";

		public const int AD_CODE_INTERSTITIAL = 0;

		public const int AD_CODE_REWARDED = 0;

		/// <summary>
		/// The interstitial slot is served by a full-screen video ad, and interstitialAdState
		/// tracks its load state.
		/// </summary>
		private FullScreenVideoAd fullScreenVideoAd;

		private AdState interstitialAdState;

		private Action OnInterstitialAdClose;

		/// <summary>
		/// The rewarded slot is served by a reward video ad, and rewardedAdState tracks its load
		/// state.
		/// </summary>
		private RewardVideoAd rewardedAd;

		private AdState rewardedAdState;

		private Coroutine rewardedAdCor;

		private Action<bool, string, int> rewardedAdCallback;

		/// <summary>
		/// Each listener keeps the provider it reports to, so SDK events can update that provider's
		/// ad state.
		/// </summary>
		private sealed class FullScreenVideoAdListener : IFullScreenVideoAdListener
		{
			public void OnError(int code, string message)
			{
			}

			public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
			{
			}

			public void OnFullScreenVideoCached()
			{
			}

			private BytedanceAdProvider provider;
		}

		private sealed class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener
		{
			public void OnAdShow()
			{
			}

			public void OnAdVideoBarClick()
			{
			}

			public void OnAdClose()
			{
			}

			public void OnVideoComplete()
			{
			}

			public void OnSkippedVideo()
			{
			}

			public void OnVideoError()
			{
			}

			private BytedanceAdProvider provider;
		}

		private sealed class RewardVideoAdListener : IRewardVideoAdListener
		{
			public void OnError(int code, string message)
			{
			}

			public void OnRewardVideoAdLoad(RewardVideoAd ad)
			{
			}

			public void OnRewardVideoCached()
			{
			}

			private BytedanceAdProvider provider;
		}

		private sealed class RewardAdInteractionListener : IRewardAdInteractionListener
		{
			public void OnAdShow()
			{
			}

			public void OnAdVideoBarClick()
			{
			}

			public void OnAdClose()
			{
			}

			public void OnVideoComplete()
			{
			}

			public void OnVideoError()
			{
			}

			/// <summary>
			/// The SDK passes amount before name, while rewardedAdCallback takes the name as string
			/// and then the amount as int, so the two must be swapped when passed on.
			/// </summary>
			public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
			{
			}

			private BytedanceAdProvider provider;

			/// <summary>
			/// These hold the arguments of the last OnRewardVerify call on this listener.
			/// </summary>
			private bool _rewardVerify;

			private string _rewardName;

			private int _rewardAmount;
		}

		private sealed class AppDownloadListener : IAppDownloadListener
		{
			public void OnIdle()
			{
			}

			public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
			{
			}

			public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
			{
			}

			public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
			{
			}

			public void OnDownloadFinished(long totalBytes, string fileName, string appName)
			{
			}

			public void OnInstalled(string fileName, string appName)
			{
			}

			private BytedanceAdProvider provider;
		}
	}
}
