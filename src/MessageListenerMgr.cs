// Sends a hall message to its listeners: the game's event center, under the message's name.
public class MessageListenerMgr
{
    public void SendMessage(RespondType type)
    {
        EventCenter.DispatchEvent(type.ToString());
    }
}
