using System;

// The event being played: the gold and diamonds it awards. Also the interface's event bus:
// Dispatch hands an event and its data to whoever listens.
public class EventMgr
{
    public int AwardGoldNum;
    public int AwardDiamondNum;

    public static event Action<string, object> Dispatched;

    public static void Dispatch(string key, object data)
    {
        Dispatched?.Invoke(key, data);
    }
}
