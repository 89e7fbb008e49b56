using System.Collections.Generic;
using UnityEngine;

// The game's messages to its server, queued in the outbox in the order sent; a network layer
// takes them from there.
public class NetMgr
{
    public static readonly NetMgr instance = new NetMgr();

    public readonly List<object> Outbox = new List<object>();

    public bool isReachability()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void SendMessage<T>(T message)
    {
        Outbox.Add(message);
    }

    public void SendMessage<T>() where T : new()
    {
        Outbox.Add(new T());
    }
}
