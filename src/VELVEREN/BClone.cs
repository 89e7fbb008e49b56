namespace VELVEREN
{
    // The base of the message parameters (MsgParam): a plain class its senders hand on by reference.
    public class BClone
    {
    }
}
