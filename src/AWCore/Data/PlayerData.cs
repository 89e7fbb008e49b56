using quarolio.data;
using UnityEngine;

namespace AWCore.Data
{
    // The running game's player data: the saved player and the screen size.
    public class PlayerData : Singleton<PlayerData>
    {
        public PlayerInfo Info;
        public Vector2 ScreenSize;

        public void InitPlayerData()
        {
            Info = DataManager.Manager<PlayerManager>().GetCurPlayer();
        }
    }
}
