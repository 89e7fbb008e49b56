namespace VELVEREN.FSM
{
	/// <summary>
	/// 游戏总体状态改变
	/// </summary>
	public enum DeviceState
	{
		/// <summary>
		/// None starts at 1, so later states run 2 to 5.
		/// </summary>
		None = 1,		// 无状态
		GameLaunched,	// 进入游戏
		GamePaused,   	// 游戏暂停
		GameResume,		// 游戏恢复
		GameQuit		// 游戏退出
	}
}
