using AWCore;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using VELVEREN.FSM;

namespace VELVEREN.Command
{
    // Starts the app's state machine: its changes go to the DeviceStateCommand, and the app is launched.
    public partial class DeviceFSMCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            UnityFacade.Instance.RegisterCommand(NotificationName.DeviceStateChanged, () => new DeviceStateCommand());
            DeviceFSM fsm = new DeviceFSM();
            Keep(fsm);
            fsm.ChangeState(DeviceState.GameLaunched);
        }

        // Core keeps it (Core.DevFSM), in CoreStart.cs.
        partial void Keep(DeviceFSM fsm);
    }
}
