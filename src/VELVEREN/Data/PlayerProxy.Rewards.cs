using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

namespace VELVEREN.Data
{
    // What the reward box reads and changes on the player: the mates' levels (1 once had), the
    // weapons' rest and star marks, the ocean level reached (saved) and whether a life is taken.
    public partial class PlayerProxy
    {
        public class MateInfoData
        {
            public string Level;
        }

        public class WeaponInfoData
        {
            public int Rest;
            public int Star;
        }

        public class OceanInfo
        {
            public string OceanLevel
            {
                get { return PlayerPrefs.GetString("OceanLevel", "0"); }
                set { PlayerPrefs.SetString("OceanLevel", value); }
            }
        }

        public bool subtractLife;

        public OceanInfo info = new OceanInfo();

        private Dictionary<int, List<MateInfoData>> mates;
        private Dictionary<int, List<WeaponInfoData>> weapons;

        // Made from the tables when first read.
        public Dictionary<int, List<MateInfoData>> mateInfoDatas
        {
            get
            {
                return mates ?? (mates = DBManager.Instance.Tables.GameMate.ToDictionary(m => m.ID, m => new List<MateInfoData> { new MateInfoData { Level = DataManager.Manager<PlayerManager>().GetCurPlayer().MateStates.TryGetValue(m.ID, out quarolio.data.MateState state) && state == quarolio.data.MateState.MateOwn ? "1" : "0" } }));
            }
        }

        public Dictionary<int, List<WeaponInfoData>> weaponDatas
        {
            get { return weapons ?? (weapons = DBManager.Instance.Tables.Weapon.ToDictionary(w => w.id, w => new List<WeaponInfoData> { new WeaponInfoData() })); }
        }
    }
}
