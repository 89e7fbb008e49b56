using AW.Conf;
using VELVEREN.Loader;
using VELVEREN.Util;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using UnityEngine;

namespace VELVEREN.Command
{
    public class ReadCfgCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            // ReadFinish is sent only when the FirstPlay pref is true. The first read also takes
            // the shooting settings from the game config table.
            TD.Instance.Init(() =>
            {
                UnityEngine.Debug.Log("TDBUILD   ::::");
                if (GamePrefs.Get<bool>(GamePrefs.Key.FirstPlay))
                {
                    CoreBase.SendNotification(NotificationName.ReadFinish);
                }
            }, () => //首次读表回调
            {
                GamePredata.Instance.InitData();
            });

        }
    }
}
