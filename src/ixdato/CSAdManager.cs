/*
 * Decides from saved game data whether ad rewards may be offered, and how much gold a daily ad
 * gives. Every ad offer first needs the unlock level to reach allADUnlockLevel. Daily gold ads
 * then have a count of five per day, and ad level-ups a count of ten. CanPlayTodayGoldAD has a
 * side effect: when the stored ad time is not within today, it zeroes the daily count and saves
 * the game data before checking. GetDailyGold scales a reward by a rate that grows with the number
 * of ads already watched today.
 */
using VELVEREN.Data;
using AW.Game;
using UnityEngine;

namespace ixdato {
    public class CSAdManager : IxdatoSingleton<CSAdManager> {
        public bool useReliveAD = false;
        /// <summary>
        /// 膼呿看广告,倍数
        /// </summary>
        public const int winGoldDouble = 2;

        public const int dayGetGoldADCount = 5;
        public const int dayGetLevelUpADCount = 10;

        /// <summary>
        /// 额外倍率
        /// </summary>
        public float[] dayGetGoldADRates = { 1, 1.1f, 1.2f, 1.3f, 1.4f };
        public const int allADUnlockLevel = 8;
        PlayerProxy pProxy;
        int MaxLevel { get {return LevelConfigMgr.Instance.levelInfoList.Count; }}
        /// <summary>
        /// 膼呿看广告
        /// </summary>
        public bool CanPlayAllAD() {
            return GameData.Instance.unlockLevel >= allADUnlockLevel;
        }
        /// <summary>
        /// 看广告升级次数小于10
        /// </summary>
        public bool CanPlayLevelUpAD() {
            return GameData.Instance.levelUpWithAD < 10;
        }
        /// <summary>
        /// 每天可以观看5次广告
        /// </summary>
        public bool CanPlayDailyGoldAD() {
            return GameData.Instance.dayWithAD < 5;
        }
        public bool CanShowShop() {
            // True when showShop is zero or negative, false for any positive value.
            return GameData.Instance.showShop <= 0;
        }
        private bool IsToday() {
            // Both bounds are inclusive, so a stored time of exactly the day's start or end still
            // counts as today; any other value, earlier or later, counts as a new day.
            return GameData.Instance.dayWithADTime >= TimeUtils.GetTodayStartTimeStamp() && GameData.Instance.dayWithADTime <=TimeUtils.GetTodayEndTimeStamp();
        }

        /// <summary>
        /// 可以看广告涨钱
        /// </summary>
        public bool CanPlayTodayGoldAD() {
            if ( CanPlayAllAD() ) {
                // The reset runs before the count check so the first query of a new day sees a
                // count of zero and allows five more ads; the new count is persisted at once.
                if (!IsToday()) {
                    GameData.Instance.dayWithAD = 0;
                    CSDataMgr.Instance.SetGameData();
                }
                return CanPlayDailyGoldAD();
            } else {
                return false;
            }
        }
        /// <summary>
        /// 可以看广告升级
        /// </summary>
        public bool CanPlayUpgradeAD() {
            return CanPlayAllAD() && CanPlayLevelUpAD();
        }

        // The gold of a daily ad: number times the rate of the ads watched today so far.
        public int GetDailyGold(int number) {
            // Example: number 100 with two ads watched today picks rate 1.2 and returns 120. The
            // clamp keeps the index in 0..4, so five or more ads use 1.4 and a negative count uses
            // 1.
            return Mathf.RoundToInt(number * dayGetGoldADRates[Mathf.Clamp(GameData.Instance.dayWithAD, 0, dayGetGoldADRates.Length - 1)]);
        }
        public bool IsIapOver() {
            return GameData.Instance.isOverIAP;
        }
    }
}
