using System.Collections.Generic;
using System.Linq;
using Il2CppDummyDll;

namespace quarolio
{
    /// <summary>
    /// All fields are plain ints with no range checks. A tier a row leaves unset reads as 0.
    /// </summary>
    [Token(Token = "0x2000522")]
    public class TreasureBoxDefine
    {
        [Token(Token = "0x4002578")]
        [FieldOffset(Offset = "0x10")]
        public int id;

        [Token(Token = "0x4002579")]
        [FieldOffset(Offset = "0x14")]
        public int exchangeType;

        [Token(Token = "0x400257A")]
        [FieldOffset(Offset = "0x18")]
        public int exchangeCount1;

        [Token(Token = "0x400257B")]
        [FieldOffset(Offset = "0x1C")]
        public int exchangeCount2;

        [Token(Token = "0x400257C")]
        [FieldOffset(Offset = "0x20")]
        public int exchangeCount3;

        [Token(Token = "0x400257D")]
        [FieldOffset(Offset = "0x24")]
        public int oldexchanageCount;

        [Token(Token = "0x400257E")]
        [FieldOffset(Offset = "0x28")]
        public int fragmentCount1;

        [Token(Token = "0x400257F")]
        [FieldOffset(Offset = "0x2C")]
        public int fragmentCount2;

        [Token(Token = "0x4002580")]
        [FieldOffset(Offset = "0x30")]
        public int fragmentCount3;

        /// <summary>
        /// Not checked against WeaponDefine.id here.
        /// </summary>
        [Token(Token = "0x4002581")]
        [FieldOffset(Offset = "0x34")]
        public int gunID;

        [Token(Token = "0x4002582")]
        [FieldOffset(Offset = "0x38")]
        public int orderIndex;

        [Token(Token = "0x4002583")]
        [FieldOffset(Offset = "0x3C")]
        public int treasureDropType;

        public enum FragmentRewardType
        {
            None,
            StarReward,
            CrownReward,
            CrownStarReward
        }

        // Worked out from the row when the list is made: the rewards (the exchange kind, then the
        // gun as a treasure gun id: weapon id * 100000 + weapon id), the costs as {kind, amount}
        // (kind 1: paid in the box's stars or crowns, which the fragment bar leaves out), the
        // gun's fragments to unlock it, and whether the box is exchanged for stars or for crowns
        // (bit 0 of starCondition or of crownCondition).
        public int[] rewardArray;

        public string[] cost;

        public string[] preCost;

        public int maxFragmentNum;

        public int starCondition;

        public int crownCondition;

        private static List<TreasureBoxDefine> list;

        // The bonus fragments of the star tier, the crown tier, both, or (None) all three tiers.
        public int GetFragmentRewardByType(FragmentRewardType type)
        {
            switch (type)
            {
                case FragmentRewardType.StarReward:
                    return fragmentCount1;
                case FragmentRewardType.CrownReward:
                    return fragmentCount2;
                case FragmentRewardType.CrownStarReward:
                    return fragmentCount3;
                default:
                    return fragmentCount1 + fragmentCount2 + fragmentCount3;
            }
        }

        // The boxes of the table in their order, each call a new list over the same rows.
        public static List<TreasureBoxDefine> GetList()
        {
            if (list == null)
            {
                list = DBManager.Instance.Tables.TreasureBox.OrderBy(b => b.orderIndex).ToList();
                foreach (TreasureBoxDefine box in list)
                {
                    WeaponDefine gun = DBManager.Instance.Tables.GetWeaponByid(box.gunID);
                    box.rewardArray = new int[] { box.exchangeType, box.gunID * 100000 + box.gunID };
                    box.cost = new string[] { "1", box.exchangeCount1.ToString() };
                    box.preCost = new string[] { "1", box.oldexchanageCount.ToString() };
                    box.maxFragmentNum = gun != null ? gun.maxFragmentCount : 0;
                    box.starCondition = box.exchangeType == (int)global::Global.TreasureExchangeType.Star ? 1 : 0;
                    box.crownCondition = box.exchangeType == (int)global::Global.TreasureExchangeType.Crown ? 1 : 0;
                }
            }
            return new List<TreasureBoxDefine>(list);
        }

        public static TreasureBoxDefine GetValue(int id)
        {
            return GetList().FirstOrDefault(b => b.id == id);
        }

        // Drops the built list, so the next GetList reads the table again.
        public static void Reset()
        {
            list = null;
        }
    }
}
