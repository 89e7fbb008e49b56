using System;

// The ads of the result screens by position: a rewarded video, an interstitial (or a video when
// none is ready), an interstitial shown at a chance, and the loading overlay while an ad comes.
public class AdMgr : Singleton<AdMgr>
{
    public enum PostionType
    {
        result,
        unlock
    }

    public bool IsLoading;

    // The positions where a rewarded video may be offered.
    public System.Collections.Generic.HashSet<string> videoPositions = new System.Collections.Generic.HashSet<string>();

    public void UnlockHasVedioAllPostions(BetterList<string> positions)
    {
        foreach (string position in positions)
        {
            videoPositions.Add(position);
        }
    }

    public void EnableLoading()
    {
        IsLoading = true;
    }

    public void DisableLoading()
    {
        IsLoading = false;
    }

    public void ShowRewardVedio(PostionType position, Action<bool, string, int> callback)
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = position.ToString() }, callback);
    }

    public void ShowInterstitialOrVideoAd(PostionType position, Action<bool> callback)
    {
        if (!IronSource.Agent.isInterstitialReady())
        {
            ShowRewardVedio(position, (success, name, amount) => callback(success));
            return;
        }
        Action onClosed = null;
        onClosed = () =>
        {
            IronSourceEvents.onInterstitialAdClosedEvent -= onClosed;
            callback(true);
        };
        IronSourceEvents.onInterstitialAdClosedEvent += onClosed;
        IronSource.Agent.showInterstitial(position.ToString());
    }

    // Shows an interstitial (no video) with the given chance, in percent.
    public void ShowNoVedio(int chance)
    {
        if (UnityEngine.Random.Range(0, 100) < chance && IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
        }
    }
}
