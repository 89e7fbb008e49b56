/*
 * Wraps an ad SDK behind the AdProvider interface, covering a bottom banner, a full-screen
 * interstitial video and a rewarded video. Each ad kind keeps an AdState plus an ad object; load
 * calls start SDK requests, and nested listener classes write the results back into those private
 * fields. An ad counts as ready only when both the load and cache callbacks have run. Rewarded ads
 * are driven by a coroutine that waits for the load, then shows the ad and reports the reward to
 * the caller when the ad closes.
 */
using System;
using System.Collections;
using ByteDance.Union;
using Config;
using UnityEngine;

namespace quarolio
{
	public class BytedanceAdProvider : AdProvider
	{
		/// <summary>
		/// True once Init has run, either called directly or triggered by the first use of
		/// adNative.
		/// </summary>
		public override bool IsSdkInitialized
		{
			get
			{
				return _isSdkInitialized;
            }
		}

		/// <summary>
		/// Lazily creates the SDK's AdNative on first use, so every load request works even if Init
		/// was never called.
		/// </summary>
		private AdNative adNative
		{
			get
			{
				if (!_isSdkInitialized)
				{
					Init();
				}
				return _adNative;
			}
		}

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

		/// <summary>
		/// Each call creates a fresh AdNative and replaces the previous one.
		/// </summary>
		public void Init()
		{
			_adNative = SDK.CreateAdNative();
			_isSdkInitialized = true;
		}

		public override AdState GetBannerState()
		{
			return bannerState;
		}

		/// <summary>
		/// The callback is kept until ExpressBannerListener reports the load, then cleared after
		/// its one invocation. The 320x50 size is the accepted express view size sent with the
		/// request.
		/// </summary>
		public override void CreateBanner(Action<string, float> OnBannerLoaded = null)
		{
			bannerLoadedCallback = OnBannerLoaded;
			bannerState = AdState.Request;
			adNative.LoadExpressBannerAd(new AdSlot.Builder().SetCodeId(AD_CODE_BANNER.ToString()).SetExpressViewAcceptedSize(BANNER_WIDTH, BANNER_HEIGHT).Build(), new ExpressBannerListener(this));
		}

		/// <summary>
		/// With no banner loaded, only the state is reset to Nil.
		/// </summary>
		public override void DestoryBanner()
		{
			if (bannerAd != null)
			{
				bannerAd.Dispose();
				bannerAd = null;
			}
			bannerState = AdState.Nil;
		}

		// Only a loaded banner is shown (at the bottom) or hidden.
		public override void SetBannerVisible(bool visible)
		{
			if (bannerAd == null)
			{
				return;
			}
			if (visible)
			{
				bannerAd.ShowExpressAd(0f, 0f);
			}
			else
			{
				bannerAd.Hide();
			}
			bannerState = visible ? AdState.Shown : AdState.Hide;
		}

		/// <summary>
		/// Both halves are needed because the load callback supplies the ad object while the cached
		/// callback sets Loaded, and the two arrive separately.
		/// </summary>
		private bool HasLoadedInterstitialAd
		{
			get
			{
				return interstitialAdState == AdState.Loaded && fullScreenVideoAd != null;
			}
		}

		public override AdState GetInterstitialAdState()
		{
			return interstitialAdState;
		}

		/// <summary>
		/// Skips the request while one is in flight or an ad is already ready. From Nil, Failure,
		/// Close or Shown a new request is sent.
		/// </summary>
		public override void LoadInterstitialAd()
		{
			if (interstitialAdState == AdState.Request || HasLoadedInterstitialAd)
			{
				return;
			}
			interstitialAdState = AdState.Request;
			adNative.LoadFullScreenVideoAd(new AdSlot.Builder().SetCodeId(AD_CODE_INTERSTITIAL.ToString()).Build(), new FullScreenVideoAdListener(this));
		}

		/// <summary>
		/// Without a ready ad this returns at once, and OnClose is never stored or called. The
		/// interaction listener is attached before showing so the close event reaches this
		/// provider.
		/// </summary>
		public override void ShowInterstitialAd(Action OnClose = null)
		{
			if (!HasLoadedInterstitialAd)
			{
				return;
			}
			OnInterstitialAdClose = OnClose;
			interstitialAdState = AdState.Shown;
			fullScreenVideoAd.SetFullScreenVideoAdInteractionListener(new FullScreenAdInteractionListener(this));
			fullScreenVideoAd.ShowFullScreenVideoAd();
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
			return rewardedAdState == AdState.Loaded && rewardedAd != null;
		}

		public override void LoadRewardedAd()
		{
			if (rewardedAdState == AdState.Request || HasLoadedRewardedAd())
			{
				return;
			}
			rewardedAdState = AdState.Request;
			AdSlot slot = new AdSlot.Builder().SetCodeId(AD_CODE_REWARDED.ToString()).SetRewardName(AdHelper.rewardID).SetRewardAmount(AdHelper.rewardNum).Build();
			adNative.LoadRewardVideoAd(slot, new RewardVideoAdListener(this));
		}

		/// <summary>
		/// Any earlier load-and-show is stopped first, so only one callback is ever pending. The
		/// coroutine runs on the main proxy object returned by LuaHelper.
		/// </summary>
		public override void LoadAndShowRewardedAd(Action<bool, string, int> rewardCallback, float timeout = 15f)
		{
			CancelRewardedAdLoadAndPlay();
			rewardedAdCallback = rewardCallback;
			rewardedAdCor = LuaHelper.GetMainProxy().StartCoroutine(LoadAndShowRewardedAdAsync(rewardCallback, timeout));
		}

		/// <summary>
		/// Clearing the callback also silences an ad that is already showing; its close will then
		/// invoke nothing.
		/// </summary>
		public override void CancelRewardedAdLoadAndPlay()
		{
			if (rewardedAdCor != null)
			{
				LuaHelper.GetMainProxy().StopCoroutine(rewardedAdCor);
				rewardedAdCor = null;
			}
			rewardedAdCallback = null;
		}

		// Waits for the ad up to timeout seconds; a failed or late load reports failure.
		private IEnumerator LoadAndShowRewardedAdAsync(Action<bool, string, int> callback, float timeout)
		{
			LoadRewardedAd();
			// Real time ignores Time.timeScale, so a paused game still times out. For example,
			// starting at 100s with the default 15 expires once the clock passes 115s.
			float expired = Time.realtimeSinceStartup + timeout;
			while (!HasLoadedRewardedAd())
			{
				// Failure is set by RewardVideoAdListener.OnError and is seen on the next frame's
				// check. On failure the local callback is called directly, while on success the
				// stored field is invoked later, at close.
				if (rewardedAdState == AdState.Failure || Time.realtimeSinceStartup > expired)
				{
					rewardedAdCor = null;
					rewardedAdCallback = null;
					callback(false, string.Empty, 0);
					yield break;
				}
				// Polls once per frame.
				yield return null;
			}
			rewardedAdCor = null;
			ShowRewardedAd();
		}

		/// <summary>
		/// Only reached after HasLoadedRewardedAd passed, so rewardedAd is non-null here.
		/// </summary>
		private void ShowRewardedAd()
		{
			rewardedAdState = AdState.Shown;
			rewardedAd.SetRewardAdInteractionListener(new RewardAdInteractionListener(this));
			rewardedAd.ShowRewardVideoAd();
		}

		private bool _isSdkInitialized;

		private AdNative _adNative;

		private const int APP_ID = 0;

		private const string APP_NAME = "全民神枪手-安卓";

		public const int AD_CODE_INTERSTITIAL = 0;

		public const int AD_CODE_REWARDED = 0;

		public const int AD_CODE_BANNER = 0;

		private const float BANNER_WIDTH = 320f;

		private const float BANNER_HEIGHT = 50f;

		private ExpressBannerAd bannerAd;

		private AdState bannerState;

		private Action<string, float> bannerLoadedCallback;

		private FullScreenVideoAd fullScreenVideoAd;

		private AdState interstitialAdState;

		private Action OnInterstitialAdClose;

		private RewardVideoAd rewardedAd;

		private AdState rewardedAdState;

		private Coroutine rewardedAdCor;

		private Action<bool, string, int> rewardedAdCallback;

		/// <summary>
		/// Writes interstitial load results into the provider. OnError marks Failure, which lets
		/// LoadInterstitialAd request again.
		/// </summary>
		private sealed class FullScreenVideoAdListener : IFullScreenVideoAdListener
		{
			public FullScreenVideoAdListener(BytedanceAdProvider provider)
			{
				this.provider = provider;
			}

			public void OnError(int code, string message)
			{
				provider.interstitialAdState = AdState.Failure;
			}

			public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
			{
				provider.fullScreenVideoAd = ad;
			}

			public void OnFullScreenVideoCached()
			{
				provider.interstitialAdState = AdState.Loaded;
			}

			private BytedanceAdProvider provider;
		}

		// The banner shows as it loads; the creator hears its code and height.
		private sealed class ExpressBannerListener : IExpressAdListener
		{
			public ExpressBannerListener(BytedanceAdProvider provider)
			{
				this.provider = provider;
			}

			/// <summary>
			/// The ad is stored before SetBannerVisible, which returns early while bannerAd is
			/// null. The callback is taken and cleared before being invoked, so a callback that
			/// creates another banner keeps its new callback.
			/// </summary>
			public void OnExpressBannerAdLoad(ExpressBannerAd ad)
			{
				provider.bannerAd = ad;
				provider.SetBannerVisible(true);
				Action<string, float> callback = provider.bannerLoadedCallback;
				provider.bannerLoadedCallback = null;
				callback?.Invoke(AD_CODE_BANNER.ToString(), ad.Height);
			}

			private BytedanceAdProvider provider;
		}

		private sealed class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener
		{
			public FullScreenAdInteractionListener(BytedanceAdProvider provider)
			{
				this.provider = provider;
			}

			public void OnAdShow()
			{
			}

			public void OnAdVideoBarClick()
			{
			}

			/// <summary>
			/// Closing sets Close and stamps LastAdClosedTime, then disposes the ad so
			/// HasLoadedInterstitialAd is false until the next load. The callback is cleared before
			/// being invoked, so a new ShowInterstitialAd made from inside it is not wiped out.
			/// </summary>
			public void OnAdClose()
			{
				provider.interstitialAdState = AdState.Close;
				provider.LastAdClosedTime = Time.realtimeSinceStartup;
				provider.fullScreenVideoAd.Dispose();
				provider.fullScreenVideoAd = null;
				Action onClose = provider.OnInterstitialAdClose;
				provider.OnInterstitialAdClose = null;
				onClose?.Invoke();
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

		/// <summary>
		/// Mirrors FullScreenVideoAdListener for rewarded ads; the coroutine polls the state this
		/// listener sets.
		/// </summary>
		private sealed class RewardVideoAdListener : IRewardVideoAdListener
		{
			public RewardVideoAdListener(BytedanceAdProvider provider)
			{
				this.provider = provider;
			}

			public void OnError(int code, string message)
			{
				provider.rewardedAdState = AdState.Failure;
			}

			public void OnRewardVideoAdLoad(RewardVideoAd ad)
			{
				provider.rewardedAd = ad;
			}

			public void OnRewardVideoCached()
			{
				provider.rewardedAdState = AdState.Loaded;
			}

			private BytedanceAdProvider provider;
		}

		private sealed class RewardAdInteractionListener : IRewardAdInteractionListener
		{
			public RewardAdInteractionListener(BytedanceAdProvider provider)
			{
				this.provider = provider;
			}

			public void OnAdShow()
			{
			}

			public void OnAdVideoBarClick()
			{
			}

			// The ad closes after its reward was verified (or not): the caller hears it once.
			public void OnAdClose()
			{
				provider.rewardedAdState = AdState.Close;
				provider.LastAdClosedTime = Time.realtimeSinceStartup;
				provider.rewardedAd.Dispose();
				provider.rewardedAd = null;
				Action<bool, string, int> callback = provider.rewardedAdCallback;
				provider.rewardedAdCallback = null;
				callback?.Invoke(_rewardVerify, _rewardName, _rewardAmount);
			}

			public void OnVideoComplete()
			{
			}

			public void OnVideoError()
			{
			}

			/// <summary>
			/// Arrives before OnAdClose and is only buffered here. If it never arrives, the close
			/// reports false, a null name and 0.
			/// </summary>
			public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
			{
				_rewardVerify = rewardVerify;
				_rewardName = rewardName;
				_rewardAmount = rewardAmount;
			}

			/// <summary>
			/// One instance is created per show, so the reward values never carry over between ads.
			/// </summary>
			private BytedanceAdProvider provider;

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
