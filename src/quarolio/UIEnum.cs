/*
 * An int enum naming the game's screens and panels with explicit values 0 to 25, so stored or
 * compared numbers keep their meaning if members are reordered. Only the first eight members carry
 * Token attributes.
 */
using Il2CppDummyDll;

namespace quarolio
{
    [Token(Token = "0x2000500")]
    public enum UIEnum : int
    {
        /// <summary>
        /// Splash is 0, so an unset UIEnum or default(UIEnum) reads as Splash, not as
        /// UIEnum_Invalid, which is 8.
        /// </summary>
        [Token(Token = "0x4002439")]
        Splash = 0,
        [Token(Token = "0x400243A")]
        Start = 1,
        [Token(Token = "0x400243B")]
        Level = 2,
        [Token(Token = "0x400243C")]
        Battle = 3,
        [Token(Token = "0x400243D")]
        Failure = 4,
        [Token(Token = "0x400243E")]
        Vectory = 5,
        [Token(Token = "0x400243F")]
        Store = 6,
        [Token(Token = "0x4002440")]
        AdReward = 7,
        // The game's panels, as the ad timing names them.
        UIEnum_Invalid = 8,
        UIEnum_BagPanel = 9,
        UIEnum_ChallengePanel = 10,
        UIEnum_EquipmentPanel = 11,
        UIEnum_ExploreLailouPanel = 12,
        UIEnum_ExploreLailouSetPanel = 13,
        UIEnum_ExploreMiraclePanel = 14,
        UIEnum_ExploreTowerPanel = 15,
        UIEnum_FriendPanel = 16,
        UIEnum_HelpPanel = 17,
        UIEnum_InstallOffer = 18,
        UIEnum_MainPanel = 19,
        UIEnum_QuestPanel = 20,
        UIEnum_ShopPanel = 21,
        UIEnum_TeamPanel = 22,
        UIEnum_ConfigDialog = 23,
        UIEnum_SeasonPanel = 24,
        UIEnum_BattleResultPanel = 25,
    }
}
