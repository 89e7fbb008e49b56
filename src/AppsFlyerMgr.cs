using System;
using quarolio.data;

// The rewarded videos: shown through the game's ads (Advertisements), each one watched counted in the saved player
// (RewardAdViews in all, DayAds by day) for the game's logs.
public class AppsFlyerMgr
{
    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public bool IsVideoReady(VideoType type)
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    public int GetVideoCastNumHim(VideoType type)
    {
        return Player.RewardAdViews;
    }

    // The videos watched this month.
    public int GetMonthVideoFreeTimes(VideoType type)
    {
        string month = DateTime.Now.ToString("yyyy-MM");
        int count = 0;
        foreach (var day in Player.DayAds)
        {
            if (day.Key.StartsWith(month))
            {
                count += day.Value;
            }
        }
        return count;
    }

    // Shows a video and tells whether it was watched to its reward.
    public void PlayVideo(VideoType type, Action<bool> done)
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = type.ToString() }, (rewarded, name, amount) =>
        {
            if (rewarded)
            {
                string today = DateTime.Now.ToString("yyyy-MM-dd");
                int watched;
                Player.DayAds.TryGetValue(today, out watched);
                Player.DayAds[today] = watched + 1;
                Player.RewardAdViews++;
                DataManager.Manager<PlayerManager>().Save();
            }
            done(rewarded);
        });
    }
}
