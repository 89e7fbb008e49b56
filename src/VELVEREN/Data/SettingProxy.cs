/*
 * Loads each EnableType switch and the gun and crosshair kinds from PlayerPrefs on Initialize,
 * keeps changes in memory, and writes them back only when save is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VELVEREN.Data
{
    // The player's settings (on/off switches, gun and crosshair kinds), kept in PlayerPrefs.
    [Modle(type = DataSource.FromLocal)]
    public class SettingProxy : IModelNetwork
    {
        /// <summary>
        /// Set only by Initialize, so it stays null until Initialize runs.
        /// </summary>
        public static SettingProxy InstanceNoSe { get; private set; }

        private readonly Dictionary<EnableType, bool> enables = new Dictionary<EnableType, bool>();

        public int GunType;
        public int ZbType;

        public void Initialize(LocalIOManager ioMgr)
        {
            foreach (EnableType type in Enum.GetValues(typeof(EnableType)))
            {
                // Stored as 1 for on; a missing key or any other value reads as off.
                enables[type] = PlayerPrefs.GetInt("setting." + type, 0) == 1;
            }
            GunType = PlayerPrefs.GetInt("setting.GunType", 0);
            ZbType = PlayerPrefs.GetInt("setting.ZbType", 0);
            InstanceNoSe = this;
        }

        public void setEnalbe(EnableType type, bool enable)
        {
            // Changes only memory; the value is not kept unless save runs afterwards.
            enables[type] = enable;
        }

        public bool IsAxisVisible()
        {
            // Throws for a key Initialize has not filled, so reads need Initialize first.
            return enables[EnableType.axis_visible];
        }

        public bool IsColorSpace()
        {
            return enables[EnableType.color_space];
        }

        public void save()
        {
            foreach (KeyValuePair<EnableType, bool> enable in enables)
            {
                PlayerPrefs.SetInt("setting." + enable.Key, enable.Value ? 1 : 0);
            }
            PlayerPrefs.SetInt("setting.GunType", GunType);
            PlayerPrefs.SetInt("setting.ZbType", ZbType);
            PlayerPrefs.Save();
        }
    }
}
