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

        public bool checkHaveWeapon(int weaponId)
        {
            return PlayerProp.GunStatusData.MyGuns.Contains(weaponId);
        }

        // Screen width over height: a wide screen leaves room for the fire button beside the field.
        public float ScreenRate
        {
            get { return (float)Screen.width / Screen.height; }
        }
    }
}
