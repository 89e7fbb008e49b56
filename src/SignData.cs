using System;

// The player's daily record: the videos watched today (PlayerInfo.DayAds).
public class SignData
{
    public int GetVideoTimes()
    {
        int watched;
        DataManager.Manager<PlayerManager>().GetCurPlayer().DayAds.TryGetValue(DateTime.Now.ToString("yyyy-MM-dd"), out watched);
        return watched;
    }
}
