/*
 * Singleton that sends game events to the Adjust SDK. Each logging method packs its values as
 * strings into a dictionary and passes it to LogAdjustEvent, which builds one AdjustEvent per call
 * and tracks it at once. LogLevelStart and LogLevelEnd share the start time and level id fields,
 * so an end is meant to follow its start. Played seconds can also be added to a running total kept
 * in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using ixdato.debug;
using Debug = ixdato.debug.Debug;

namespace quarolio {
    public class AdjuestHelper : ixdato.IxdatoSingleton<AdjuestHelper>  {
        /// <summary>
        /// Sent as the enum's position as text, so rewardedAD becomes "1".
        /// </summary>
        public enum ADType {
            interstitialAD,
            rewardedAD,
            crossInterstitialAD,
            corssRewardedAD,
        }
        /// <summary>
        /// A star result's value is its star count; quit is the only negative value.
        /// </summary>
        public enum StageResult {
            fail = 0,
            quit = -1,
            star1 = 1,
            star2 = 2,
            star3 = 3,
        }
        /// <summary>
        /// Sent as its number as text, so failure becomes "2".
        /// </summary>
        public enum LevelResult {
            success = 1,
            failure = 2,
            interruption = 3,
        };

        public enum LevelType {main = 1, elite = 2}

        public const string APP_TOKEN = "YOUR_ADJUST_APP_TOKEN";
        public const string EVT_LEVEL_START = "YOUR_EVT_LEVEL_START_TOKEN";
        public const string EVT_LEVEL_END = "YOUR_EVT_LEVEL_END_TOKEN";
        public const string EVT_GAME_DURATION = "YOUR_EVT_GAME_DURATION_TOKEN";
        public const string EVT_GOOGLE_CONVERSION = "YOUR_EVT_GOOGLE_CONVERSION_TOKEN";
        public const string EVT_OPEN = "";
        public const string EVT_PAYMENT = "";
        public const string EVT_MONEY_CHANGE = "";
        public const string EVT_ITEM_CHANGE = "";
        public const string EVT_STAGE_START = "";
        public const string EVT_STAGE_END = "";
        public const string EVT_AD = "";
        public const string EVT_FB_DEEPLINK = "YOUR_EVT_FB_DEEPLINK_TOKEN";

        private const float MaxDuration = 60f;

        private float _lastRecordTime = 0;
        /// <summary>
        /// Time.time of the last LogLevelStart, or 0 before any start.
        /// </summary>
        private float _levelStartTime = 0;
        /// <summary>
        /// Null until the first LogLevelStart, then kept until the next start, so each end reuses
        /// it.
        /// </summary>
        private string _levelGUID = null;
        /// <summary>
        /// PlayerPrefs key under which the running total of played seconds is kept.
        /// </summary>
        private const string GAME_DURATION_KEY = "PLAYING_DURATION";
        public static bool hasInit { get; private set; } = false;

        public void Init()
        {
            Debug.LogDebug("==Adjust== Init adjust SDK");
            return;
        }

        public void OnAppFocus(bool focus)
        {
        }

        public static string GetUserId()
        {
            return null;
        }

        /// <summary>
        /// 记录AB测试组ID
        /// 只用记录一次
        /// </summary>
        /// <param name="groupId"></param>
        public void LogABTestingGroupId(int groupId)
        {
        }

        // A level's start and end share one id (the start's time stamp); the end tells its result
        // and the seconds played.
        public void LogLevelStart(int levelId)
        {
            // Time.time is scaled game time, so stretches spent at a timeScale of 0 do not count
            // toward the level's duration.
            _levelStartTime = Time.time;
            _levelGUID = NewObjectId();
            LogAdjustEvent(EVT_LEVEL_START, new Dictionary<string, string> { { "level_id", levelId.ToString() }, { "level_guid", _levelGUID } });
        }

        public void LogLevelEnd(int levelId, LevelResult result)
        {
            // A start at 10.2 and an end at 45.7 give 35.5 seconds, which rounds to 36. With no
            // earlier start the start time is 0, so the duration counts from app launch.
            int duration = Mathf.RoundToInt(Time.time - _levelStartTime);
            LogAdjustEvent(EVT_LEVEL_END, new Dictionary<string, string> { { "level_id", levelId.ToString() }, { "level_guid", _levelGUID }, { "result", ((int)result).ToString() }, { "duration", duration.ToString() } });
        }

        private void LogGameDuration(float duration)
        {
        }

        private void LogDuration(float duration)
        {
            // GetFloat gives 0 for a missing key, so the first call stores the duration itself.
            // Later calls add to it, so 30 followed by 12.5 leaves 42.5.
            PlayerPrefs.SetFloat(GAME_DURATION_KEY, PlayerPrefs.GetFloat(GAME_DURATION_KEY) + duration);
        }

        // Unix time in seconds, or in milliseconds when bflag is false.
        private static long GetTimeStamp(bool bflag = true)
        {
            System.DateTimeOffset now = System.DateTimeOffset.UtcNow;
            return bflag ? now.ToUnixTimeSeconds() : now.ToUnixTimeMilliseconds();
        }
        /// <summary>
        /// The id is the current Unix second as decimal text, so two starts in the same second
        /// share it.
        /// </summary>
        private static string NewObjectId()
        {
            var ts = GetTimeStamp(true);

            return ts.ToString();
        }

        public void LogPayment(float value, string itemId, string itemName, string orderId, int playerLevel, string lastStageId)
        {
            // InvariantCulture keeps a dot as the decimal mark on every device, so 4.99 is sent as
            // "4.99" and never as "4,99".
            LogAdjustEvent(EVT_PAYMENT, new Dictionary<string, string> { { "value", value.ToString(System.Globalization.CultureInfo.InvariantCulture) }, { "item_id", itemId }, { "item_name", itemName }, { "order_id", orderId }, { "player_level", playerLevel.ToString() }, { "stage_id", lastStageId } });
        }

        public void LogMoneyChange(string moneyId, float offset, string type, float newVal, string stageId)
        {
        }

        public void LogItemChange(string itemId, string itemName, string type, float offset, float newVal, string stageId)
        {
        }

        public void LogStageStart(string stageId)
        {
        }

        public void LogStageEnd(string stageId, string nextStageId, StageResult result)
        {
        }

        public void LogAD(string placementName, ADType type)
        {
            LogAdjustEvent(EVT_AD, new Dictionary<string, string> { { "placement", placementName }, { "type", ((int)type).ToString() } });
        }

        /// <summary>
        /// evtCode is the Adjust event token. Each pair becomes a callback parameter on the event
        /// before it is tracked.
        /// </summary>
        private void LogAdjustEvent(string evtCode, Dictionary<string, string> kvs)
        {
            com.adjust.sdk.AdjustEvent evt = new com.adjust.sdk.AdjustEvent(evtCode);
            foreach (KeyValuePair<string, string> kv in kvs)
            {
                evt.addCallbackParameter(kv.Key, kv.Value);
            }
            com.adjust.sdk.Adjust.trackEvent(evt);
        }

        public string GetOrderID()
        {
            return null;
        }
        
        public static void LogGoogleConversion(string conversionData)
        {
            Debug.LogDebug("==Adjust== LogGoogleConversion : " + conversionData);
        }
        
        //目前Firebase可以直接获取到，暂时不需要放在adjust中
        public static void LogTmpParams()
        {
        }

        public static void LogFBDeeplink(string deeplinkData)
        {
            Debug.LogDebug("==Adjust== LogGoogleConversion : " + deeplinkData);
        }

        /// <summary>
        /// A stored 1 means done; a missing key reads as 0, which means not done.
        /// </summary>
        private static bool GoogleConversionDone
        {
            get
            {
                return PlayerPrefs.GetInt(GlobalSetting.FIREBASE_GOOGLE_CONVERSION_KEY, 0) == 1;
            }
        }
        
        /// <summary>
        /// Reads the flag that FacebookDeeplink.DeepLinkCallback sets to 1 once the first app-link
        /// answer arrives.
        /// </summary>
        private static bool FBDeeplinkDone
        {
            get
            {
                return PlayerPrefs.GetInt(GlobalSetting.FACEBOOK_DEEPLINKING_KEY, 0) == 1;
            }
        }
    }
}
