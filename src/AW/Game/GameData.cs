using UnityEngine;

namespace AW.Game
{
    // The run's shooting settings: screen shape, touch-to-shoot, indoor field and load mode.
    public class GameData
    {
        public enum LoadMode
        {
            Normal,
            Arcade
        }

        private static GameData instance;

        public static GameData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameData();
                }
                return instance;
            }
        }

        public bool TouchScreenShooting;
        public bool mIndoor;
        public bool IsCardboard840;
        public LoadMode loadMode = LoadMode.Normal;

        public PlayerProp PlayerProp = new PlayerProp();

        // The player's ad state: the unlocked level, ads watched today (and when) and for level-ups, the shop gate and whether purchases are over.
        public int unlockLevel;
        public int levelUpWithAD;
        public int dayWithAD;
        public long dayWithADTime;
        public int showShop;
        public bool isOverIAP;

        public bool checkHaveWeapon(int weaponId)
        {
            quarolio.WeaponDefine weapon = quarolio.DBManager.Instance.Tables.GetWeaponByid(weaponId);
            return weapon != null && WeaponManager.IsHad(weapon);
        }

        // Screen width over height: a wide screen leaves room for the fire button beside the field.
        public float ScreenRate
        {
            get { return (float)Screen.width / Screen.height; }
        }
    }
}
