// Stand-in for the Pangle ad SDK (ByteDance.Union): no ad network here; a load succeeds at once and a shown ad plays through, reporting show, completion and reward; a banner loads at once.
namespace ByteDance.Union
{
    public interface IRewardVideoAdListener
    {
        void OnRewardVideoAdLoad(RewardVideoAd ad);

        void OnRewardVideoCached();
    }

    public interface IFullScreenVideoAdListener
    {
        void OnFullScreenVideoAdLoad(FullScreenVideoAd ad);

        void OnFullScreenVideoCached();
    }

    public interface IExpressAdListener
    {
        void OnExpressBannerAdLoad(ExpressBannerAd ad);
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();

        void OnVideoComplete();

        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);

        void OnAdClose();
    }

    public interface IFullScreenVideoAdInteractionListener
    {
        void OnAdShow();

        void OnVideoComplete();

        void OnAdClose();
    }

    // Nothing is downloaded here, so no download events are raised.
    public interface IAppDownloadListener
    {
    }

    public interface IDislikeInteractionListener
    {
    }

    public static class SDK
    {
        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }
    }

    public sealed class AdSlot
    {
        public string RewardName { get; private set; }

        public int RewardAmount { get; private set; } = 1;

        public float ExpressHeight { get; private set; }

        public sealed class Builder
        {
            private readonly AdSlot slot = new AdSlot();

            /// <summary>
            /// The code id is ignored in this stub. In the Pangle SDK, the code id selects the ad
            /// placement that is loaded.
            /// </summary>
            public Builder SetCodeId(string codeId)
            {
                return this;
            }

            public Builder SetExpressViewAcceptedSize(float width, float height)
            {
                slot.ExpressHeight = height;
                return this;
            }

            public Builder SetRewardName(string rewardName)
            {
                slot.RewardName = rewardName;
                return this;
            }

            public Builder SetRewardAmount(int rewardAmount)
            {
                slot.RewardAmount = rewardAmount;
                return this;
            }

            public AdSlot Build()
            {
                return slot;
            }
        }
    }

    public sealed class AdNative
    {
        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            listener.OnRewardVideoAdLoad(new RewardVideoAd(adSlot));
            listener.OnRewardVideoCached();
        }

        public void LoadExpressBannerAd(AdSlot adSlot, IExpressAdListener listener)
        {
            listener.OnExpressBannerAdLoad(new ExpressBannerAd { Height = adSlot.ExpressHeight });
        }

        public void LoadFullScreenVideoAd(AdSlot adSlot, IFullScreenVideoAdListener listener)
        {
            listener.OnFullScreenVideoAdLoad(new FullScreenVideoAd());
            listener.OnFullScreenVideoCached();
        }
    }

    public sealed class RewardVideoAd
    {
        private readonly AdSlot slot;
        private IRewardAdInteractionListener listener;

        internal RewardVideoAd(AdSlot slot)
        {
            this.slot = slot;
        }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            this.listener = listener;
        }

        public void ShowRewardVideoAd()
        {
            if (listener == null)
            {
                return;
            }
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnRewardVerify(true, slot.RewardAmount, slot.RewardName);
            listener.OnAdClose();
        }

        public void Dispose()
        {
            listener = null;
        }
    }

    // A banner: its height; nothing is drawn here, so showing, hiding and disposing it change nothing.
    public sealed class ExpressBannerAd
    {
        public float Height { get; internal set; }

        public void ShowExpressAd(float x, float y)
        {
        }

        public void Hide()
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class FullScreenVideoAd
    {
        private IFullScreenVideoAdInteractionListener listener;

        public void SetFullScreenVideoAdInteractionListener(IFullScreenVideoAdInteractionListener listener)
        {
            this.listener = listener;
        }

        public void ShowFullScreenVideoAd()
        {
            if (listener == null)
            {
                return;
            }
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnAdClose();
        }

        public void Dispose()
        {
            listener = null;
        }
    }
}
