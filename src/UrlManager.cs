using System;

// The backend's addresses. The base address is a setting: the environment variable GAME_SERVER_URL, or what the host sets.
public static class UrlManager
{
    public static string BaseUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8740/";

    // True when the environment chosen at boot is the production one.
    public static bool isUse;

    public static string GetResourceAddress
    {
        get { return BaseUrl + "GetResourceAddress"; }
    }

    public static string GetInitData
    {
        get { return BaseUrl + "GetInitData"; }
    }
}
