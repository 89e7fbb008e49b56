// The socket connection of the game video receiver.
public class SocketEngine
{
}
