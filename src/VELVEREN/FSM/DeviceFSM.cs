/*
 * Tracks the app's device state and, on each change, sends a notification carrying an Entered
 * state that, once given a listener, calls that listener's IDeviceState handler for the new state.
 */
using VELVEREN.Command;

namespace VELVEREN.FSM
{
    // The app's overall state (launched, paused, resumed, quit); each change is sent through the facade to the DeviceStateCommand.
    public class DeviceFSM
    {
        public DeviceState Current = DeviceState.None;

        private class Entered : IState<DeviceState>
        {
            public StateParam<DeviceState> param;

            public void OnEnter(object listener)
            {
                // The listener must implement IDeviceState or the cast throws; None and any
                // unlisted state call no handler.
                IDeviceState handler = (IDeviceState)listener;
                switch (param.NowGameState)
                {
                    case DeviceState.GameLaunched:
                        handler.OnGameLaunched(param);
                        break;
                    case DeviceState.GamePaused:
                        handler.OnPaused(param);
                        break;
                    case DeviceState.GameResume:
                        handler.OnResume(param);
                        break;
                    case DeviceState.GameQuit:
                        handler.OnQuit(param);
                        break;
                }
            }
        }

        public void ChangeState(DeviceState next, object obj = null)
        {
            // The param keeps the state left and the one entered, e.g. pausing after launch gives
            // prevGameState GameLaunched and NowGameState GamePaused.
            StateParam<DeviceState> param = new StateParam<DeviceState> { prevGameState = Current, NowGameState = next, obj = obj };
            Current = next;
            CoreBase.SendNotification(NotificationName.DeviceStateChanged, new Entered { param = param });
        }
    }
}
