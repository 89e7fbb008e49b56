/*
 * Callbacks for device-level state changes, each given a StateParam holding the previous and new
 * DeviceState.
 */
namespace VELVEREN.FSM
{
	/// <summary>
	/// 游戏总状态机改变时执行
	/// </summary>
	public interface IDeviceState
	{
		void OnGameLaunched(StateParam<DeviceState> obj);
		void OnPaused(StateParam<DeviceState> obj);
		void OnResume(StateParam<DeviceState> obj);
		void OnQuit(StateParam<DeviceState> obj);
	}
}
