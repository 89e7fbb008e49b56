/*
 * A PureMVC command whose notification body is a device state. Execute hands this command to that
 * state's OnEnter as its IDeviceState handler. Launch puts a new DataCore on Core, pause sends
 * PauseMenuOpened only when the pause menu mediator is registered, and quit resets the time scale
 * to 1 before quitting the application.
 */
using AW.Att;
using VELVEREN.Data;
using VELVEREN.Entity;
using VELVEREN.FSM;
using VELVEREN.Loader;
using VELVEREN.Util;
using ET.Core;
using Google.Protobuf;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using UnityEngine;

namespace VELVEREN.Command
{
    public class DeviceStateCommand : SimpleCommand, IDeviceState
    {
        public override void Execute(INotification notification)
        {
            IState<DeviceState> param = (IState<DeviceState>)notification.Body;
            // The cast throws InvalidCastException if the body is not an IState<DeviceState>.
            param.OnEnter(this);
        }

        // The launched app makes its data core; it reads the local files once the config tables are read (STARTUP).
        public void OnGameLaunched(StateParam<DeviceState> obj)
        {
            AWCore.Core.DCore = new DataCore();
        }

        public void OnPaused(StateParam<DeviceState> obj)
        {
            if (CoreBase.FacadeHave(MediatorName.PauseMenuMediator))
                CoreBase.SendNotification(NotificationName.PauseMenuOpened);
        }

        public void OnQuit(StateParam<DeviceState> obj)
        {
            Time.timeScale = 1;
            Application.Quit();
        }

        public void OnResume(StateParam<DeviceState> obj)
        {
        }
    }
}
