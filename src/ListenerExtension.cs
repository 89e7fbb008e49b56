using System;
using System.Collections.Generic;

// Events with two arguments, by name: listeners are added and removed, and a broadcast calls them.
public static class ListenerExtension
{
    private static readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

    public static void AddListener<T1, T2>(string name, Action<T1, T2> listener)
    {
        Delegate current;
        listeners.TryGetValue(name, out current);
        listeners[name] = Delegate.Combine(current, listener);
    }

    public static void RemoveListener<T1, T2>(string name, Action<T1, T2> listener)
    {
        Delegate current;
        if (listeners.TryGetValue(name, out current))
        {
            listeners[name] = Delegate.Remove(current, listener);
        }
    }

    public static void Broadcast<T1, T2>(string name, T1 arg1, T2 arg2)
    {
        Delegate current;
        if (listeners.TryGetValue(name, out current) && current != null)
        {
            ((Action<T1, T2>)current)(arg1, arg2);
        }
    }
}

// The names of the level map's events.
public static class LevelChengeEvent
{
    // The player moved from a dungeon cell (second argument) to another (first).
    public const string ON_REFRESH_DUNGON_CELL = "ON_REFRESH_DUNGON_CELL";
}
