// The app's start-up services: the rewarded videos (mAppsFlyer).
public class AppInit
{
    public static readonly AppInit Instance = new AppInit();

    public AppsFlyerMgr mAppsFlyer = new AppsFlyerMgr();
}
