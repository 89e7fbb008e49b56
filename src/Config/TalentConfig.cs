using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using quarolio;
using UnityEngine;

namespace Config
{
    // The talent draw's settings: how long the highlight spins, the cost of a draw and its rise per draw made, and each slot's chance (the TalentNum table).
    public static class TalentConfig
    {
        // The spin stops once a step's wait reaches this many seconds.
        public const float TalentCountTime = 0.5f;

        // No rise: a draw needs stamina of its cost and stamina stops at Global.physicalStandard (10),
        // so every talent level is drawn at the base cost as stamina refills.
        public const int AddPointPerLevel = 0;

        private static TalentNumDefine Num
        {
            get { return DBManager.Instance.GetConfigById<TalentNumDefine>(1); }
        }

        public static int CostPoint
        {
            get { return Num.costPoint; }
        }

        // Slot (from 1) -> its chance in percent, e.g. "0.25" -> 25.
        public static Dictionary<int, int> TalentSkillRates
        {
            get { return Num.skillRates.Select((rate, i) => new { i, rate }).ToDictionary(r => r.i + 1, r => Mathf.RoundToInt(float.Parse(r.rate, CultureInfo.InvariantCulture) * 100)); }
        }
    }
}
