using System;

// The game's SDKs as the panels call them: rewarded videos by placement, with the loading overlay
// while one comes when asked.
public class SDKManager
{
    public static readonly SDKManager instance = new SDKManager();

    public void ShowRewardVideo(string placement, Action<bool, string, int> callback, bool showLoading)
    {
        if (showLoading)
            AdMgr.Instance.EnableLoading();
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = placement }, (success, reward, amount) =>
        {
            AdMgr.Instance.DisableLoading();
            callback(success, reward, amount);
        });
    }
}
