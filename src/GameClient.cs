using UnityEngine;

// The game client's events: how often each trigger was reached, kept in PlayerPrefs.
public class GameClient : Singleton<GameClient>
{
    public void OnTriggerEvent(Trigger trigger)
    {
        string key = "trigger_" + trigger;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }
}
