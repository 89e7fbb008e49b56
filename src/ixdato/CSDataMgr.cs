using AW.Game;
using UnityEngine;

namespace ixdato
{
    // Keeps the player's ad counters of GameData in PlayerPrefs.
    public class CSDataMgr : IxdatoSingleton<CSDataMgr>
    {
        public void SetGameData()
        {
            GameData data = GameData.Instance;
            PlayerPrefs.SetInt("GameData.dayWithAD", data.dayWithAD);
            PlayerPrefs.SetString("GameData.dayWithADTime", data.dayWithADTime.ToString());
            PlayerPrefs.Save();
        }
    }
}
