using UnityEngine;

namespace quarolio.data
{
    // What the shooter reads of the player: the weapon in hand and the magazine of its battle.
    public sealed partial class PlayerInfo
    {
        public bool IsCombo;
        // The player of the battle being fought (set at its start): its clip is the magazine fired from.
        public PlayerPro battlePlayer;

        public int weaponID
        {
            get { return WeaponInUseCS; }
        }

        public int id
        {
            get { return ArmID; }
        }

        // True while the battle's magazine has a bullet left; otherwise tells the player so.
        public bool CheckStaminaAndTipping()
        {
            if (battlePlayer != null && battlePlayer.getCurBullet() > 0)
            {
                return true;
            }
            Debug.Log("No bullet left for weapon " + weaponID);
            return false;
        }
    }
}
