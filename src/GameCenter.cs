using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The game's central access points: the data managers, the analytics events and the player in the scene.
public static class GameCenter
{
    public static readonly DataCenter fcData = new DataCenter();
    public static readonly AnalysisManager fcAnalysisMang = new AnalysisManager();
    public static readonly ScenePlayer mPlayer = new ScenePlayer();

    public class DataCenter
    {
        public T Manager<T>() where T : class, new()
        {
            return DataManager.Manager<T>();
        }
    }

    // An analytics event is logged with the key-values its builder sets.
    public class AnalysisManager
    {
        public void sendEvent(string name, Action<EventParams> build)
        {
            EventParams kv = new EventParams();
            build(kv);
            Debug.Log("event " + name + " " + string.Join(",", kv.values.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public class EventParams
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public EventParams set(string key, object value)
        {
            values[key] = value;
            return this;
        }
    }

    // The player's character in the current scene; none outside a battle scene.
    public class ScenePlayer
    {
        public GameObject character;
    }
}
