using System;

// The in-battle rewarded video: shown through the game's ads, the callback told whether it
// rewarded; and the tip when an ad took too long.
public static class ApplovinSdkManger
{
    public static void RewardVideo(Action<bool> callback)
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = "RewardInfo" }, (rewarded, name, amount) => callback(rewarded));
    }

    public static void ShowAdTimeOut()
    {
        ScreenLog.msg = "Rewarded video timed out";
    }
}
