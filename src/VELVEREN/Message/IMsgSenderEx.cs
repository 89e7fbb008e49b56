/*
 * Sends a MsgParam between mediators named by MediatorEnum, with an anonymity flag and a
 * MsgRecType confirmation choice.
 */
using VELVEREN.Entity;

namespace VELVEREN.Message
{
	/// <summary>
	/// 发送消息机器人（注意面向群体和面向个体的区别：SendMessage为个体+群体，SendMessageAsync为个体） 
	/// </summary>
	public interface IMsgSenderEx
	{
		// Anonymous表示本次发出的消息发送事件是否是匿名的，真：匿名 假：实名
		// sure表示是否由接收者确认收到了该消息
		bool sendMessage(MediatorEnum sender, MediatorEnum receiver, MsgParam param, bool anonymous, MsgRecType sure);
		/// <summary>
		/// Takes the same arguments as sendMessage, whose name starts lowercase.
		/// </summary>
		bool SendMessageAsync(MediatorEnum sender, MediatorEnum receiver, MsgParam param, bool anonymous, MsgRecType sure);
	}
}
