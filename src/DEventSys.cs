/*
 * Keeps one multicast delegate per event name; listeners combine into it or strip out of it, and
 * sending runs it.
 */
using System;
using System.Collections.Generic;

// Named game events: handlers listen to a name and run when it is sent.
public class DEventSys : Singleton<DEventSys>
{
    private readonly Dictionary<string, Action> handlers = new Dictionary<string, Action>();

    public void AddListener(string name, Action handler)
    {
        Action current;
        handlers.TryGetValue(name, out current);
        // For a new name current stays null, and null plus handler yields handler alone, so no
        // first-listener case is needed.
        handlers[name] = current + handler;
    }

    public void RemoveListener(string name, Action handler)
    {
        Action current;
        if (handlers.TryGetValue(name, out current))
        {
            handlers[name] = current - handler;
        }
    }

    public void SendEvent(string name)
    {
        Action handler;
        if (handlers.TryGetValue(name, out handler) && handler != null)
        {
            handler();
        }
    }
}
