using System.Collections.Generic;
using quarolio;
using UnityEngine;

// The battle's shared objects: the player and the camera it sees through, the level played, the
// weapons the player carries, the weapon in its hand and the buff it found; the controller (the
// weapon id in use) and the shooter (whether the boss shows).
public static class Globe
{
    public static GlobePlayer player;

    public static GlobeController controller = new GlobeController();

    public static ShooterController shooterController = new ShooterController();

    public class GlobePlayer : MonoBehaviour
    {
        public class LevelInfo
        {
            public int Level
            {
                get { return Global.currLevel; }
            }
        }

        public class HandWeapon
        {
            public void EquipWeapon(int weaponId)
            {
                controller.playerWeaponId = weaponId;
            }
        }

        public class Control
        {
            public UpdateBuffInfo findBuffInfo = new UpdateBuffInfo();
        }

        public Camera mCam;

        public LevelInfo info = new LevelInfo();

        public HandWeapon weapon = new HandWeapon();

        public Control playerControl = new Control();

        public Dictionary<int, WeaponDefine> WeaponInfos = new Dictionary<int, WeaponDefine>();

        // The battle's player object makes itself the player.
        private void Awake()
        {
            player = this;
        }

        public int Level
        {
            get { return info.Level; }
        }

        // Carries these weapons (unknown ids are left out).
        public void EquipWeapon(int[] weaponIds)
        {
            WeaponInfos.Clear();
            foreach (int id in weaponIds)
            {
                WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(id);
                if (weapon != null)
                {
                    WeaponInfos[id] = weapon;
                }
            }
        }
    }

    public class GlobeController
    {
        public int playerWeaponId;
    }

    public class ShooterController
    {
        public bool bossShown;
        public bool bossAnimated;

        public void IsBossShow(bool show, bool animate)
        {
            bossShown = show;
            bossAnimated = animate;
        }
    }
}
