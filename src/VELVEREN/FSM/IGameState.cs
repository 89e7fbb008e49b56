/*
 * Callbacks for login, level and mute changes, each receiving a StateParam of GameState.
 */
namespace VELVEREN.FSM
{
	/// <summary>
	/// 游戏状态改变时执行
	/// </summary>
	public interface IGameState
	{
		void OnLogin(StateParam<GameState> obj);
		void OnLevelChanged(StateParam<GameState> obj);
		void OnMuteChanged(StateParam<GameState> obj);
	}
}
