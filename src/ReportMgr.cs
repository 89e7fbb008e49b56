using System.Collections.Generic;
using Facebook.Unity;

// Reports the session to analytics when the app is paused: the time played so far.
public class ReportMgr : Singleton<ReportMgr>
{
    public static ReportMgr getIns()
    {
        return Instance;
    }

    public void ReportEvent()
    {
        FB.LogAppEvent("session_pause", null, new Dictionary<string, object> { { "play_time", (int)TimerManager.instance.PlaySeconds } });
    }
}
