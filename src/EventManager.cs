using System;

// The game's event bus: dispatch hands an event and its arguments to whoever listens.
public static class EventManager
{
    public static event Action<GameEventType, object[]> Dispatched;

    public static void dispatch(GameEventType eventType, params object[] args)
    {
        Dispatched?.Invoke(eventType, args);
    }
}
