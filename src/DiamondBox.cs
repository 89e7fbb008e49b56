using System;

// The video view: offers a video for a reward, and on watching it calls back the panel it came from.
public class DiamondBox
{
    public static readonly DiamondBox instance = new DiamondBox();

    public PanelPopType popType;

    public void displayVideoView(VideoType type, PanelPopType from, Action onWatched)
    {
        popType = from;
        AppInit.Instance.mAppsFlyer.PlayVideo(type, watched =>
        {
            if (watched)
            {
                onWatched();
            }
        });
    }
}
