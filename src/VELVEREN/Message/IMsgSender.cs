/*
 * Sends a MsgParam from one integer id to another, returning a bool.
 */
namespace VELVEREN.Message
{
    /// <summary>
    /// 发送消息机器人
    /// </summary>
    public interface IMsgSender
    {
        bool SendMessage(int senderID, int recID, MsgParam param);
        bool SendMessageAsync(int senderID, int recID, MsgParam param);
    }
}
