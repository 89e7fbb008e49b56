namespace VELVEREN.Message
{
	/// <summary> 发送消息时确保对方已经处理过它般的脚本接口 </summary>
	public enum MsgRecType
	{
		/// <summary>
		/// MakeSure is 0, so an unset MsgRecType asks for confirmation.
		/// </summary>
		MakeSure,	// 要求确认
		IgnoreIt	// 不理睬对方
	}
}
