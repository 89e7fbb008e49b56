using AWCore;

// Sends a game event to the listeners registered on the game's facade.
public static class EventCenter
{
    public static void DispatchEvent(string name)
    {
        UnityFacade.Instance.SendNotification(name);
    }
}
