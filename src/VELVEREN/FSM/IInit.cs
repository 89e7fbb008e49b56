namespace VELVEREN.FSM
{
	/// <summary>
	/// 游戏状态机状态完全初始化后与越下面的控制器之间发生作用的约定接口
	/// </summary>
	public interface IInit
	{
		/// <summary>
		/// Takes no arguments, so any needed state must already be reachable.
		/// </summary>
		void OnInitOk();
	}
}
