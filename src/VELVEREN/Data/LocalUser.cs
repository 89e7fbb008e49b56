using System;
using System.Collections.Generic;

namespace VELVEREN.Data
{
    // The player's profile kept on the device: equipment, chosen fields, progress and medals.
    [Serializable]
    public class LocalUser
    {
        [Serializable]
        public class Setting
        {
            public int crosshairChangeType;
        }

        public Setting setting = new Setting();
        public short onMute;
        public int maxLevel;
        public int practiceMaxLevel;
        public int arm = 1;
        public int bow = 1;
        public int crosshair = 1;
        public int arrow = 1;
        public Hand hand = Hand.RightHand;
        // The chosen field per game type.
        public List<int> fieldIds = new List<int> { 1, 1, 1 };
        public List<MedalData> medals = new List<MedalData>();
    }
}
