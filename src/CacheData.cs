using UnityEngine;

// What the running game keeps in memory: the resource addresses the backend gave and the login reply.
public class CacheData
{
    public static readonly CacheData instance = new CacheData();

    public string ResourceUrl;
    public string HttpResourceUrl;
    public GetInitResponse LoginDataResponse;

    public void setResourceUrl(string url)
    {
        ResourceUrl = url;
    }

    public void sethHttpResourceUrl(string url)
    {
        HttpResourceUrl = url;
    }

    // Back at the boot scene: the game starts over, so what was cached goes.
    public void ClearAll()
    {
        ResourceUrl = null;
        HttpResourceUrl = null;
        LoginDataResponse = null;
    }

    // The music setting (on unless the player turned it off).
    public bool ShouldPlayAudio()
    {
        return PlayerPrefs.GetInt("setting.Music", 1) == 1;
    }
}
