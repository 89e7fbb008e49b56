/*
 * Decides when banners and interstitial ads appear, driven by app focus, scene changes, UI
 * open/close broadcasts and a battle-end messenger event. Each path ends in AdManager.instance
 * calls, mostly preloading an interstitial, toggling the banner, or polling until an interstitial
 * is loaded and then showing it. Decisions read progress flags from PlayerProxy and
 * AppStartupProxy, plus a launch counter kept in PlayerPrefs and compared with an in-memory copy.
 * Start must run after AdManager's Awake has set its instance, because it creates the banner at
 * once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DialogPathEnum = AW.UI.DialogPathEnum;
using MessageBoxType = AW.UI.MessageBoxType;
using AW.Helper;

namespace quarolio
{
    public class AdPerception : MonoBehaviour
    {
        // The player data of now (it is made after this class loads).
        private static VELVEREN.Data.PlayerProxy pProxy { get { return VELVEREN.Data.PlayerProxy.Instance; } }
        /// <summary>
        /// Set in Awake; a later AdPerception replaces it.
        /// </summary>
        public static AdPerception instance { get; private set; }
        private int frameCount = 0;
        /// <summary>
        /// Holds the most recent PlayInterstitialAd coroutine started on focus; starting another
        /// overwrites it.
        /// </summary>
        private Coroutine cor;

        //first launch
        [SerializeField]private int noAdStartupCount = 0;
        public const int noAdLevel = 8;
        /// <summary>
        /// Read from PlayerPrefs in Awake, 0 when the key is missing.
        /// </summary>
        private int noBannerLevel;
        
        /// <summary>
        /// The last UI reported to OnUIOpen; OnBattleEnd only touches the banner while this is the
        /// battle result panel.
        /// </summary>
        private UIEnum currUI = UIEnum.UIEnum_Invalid;
        private bool needShowAdOnStartup = true;
        /// <summary>
        /// Static, so it lasts for the whole process across scene reloads. That keeps the launch
        /// count from rising more than once per process.
        /// </summary>
        private static bool gameEntered;

        #region Common

        private void Awake()
        {
            instance = this;
            noBannerLevel = PlayerPrefs.GetInt(PrefsName.RECESS_BANNER_LEVEL, 0);
            currUI = UIEnum.UIEnum_Invalid;
        }

        private void Start()
        {
            // This subscription comes before the AdEnable check, so OnSceneChange preloads
            // interstitials even while ads are disabled.
            SceneManager.activeSceneChanged += OnSceneChange;

            if(AdManager.AdEnable == false) {
                return;
            }

            // AdEnable is read here only once; turning ads on after Start does not subscribe the
            // battle-end handler. The app's start creates the banner.
            AddMessengerListeners();
            OnAppStartup();
        }

        private void Update()
        {
            ++frameCount;
        }

        // The battle-end listener goes with this object.
        private void OnDestroy()
        {
            Messenger.RemoveListener<int>(MessengerEvents.ON_BATTLE_END_AD, OnBattleEnd);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Nothing happens when focus is lost; only regaining focus can start an interstitial.
        /// </summary>
        private void OnApplicationFocus(bool focus) 
        {
            if(AdManager.AdEnable == false) {
                return;
            }

            if (focus) {
                // battle result close offset time
                const float BATTLE_RESULT_INTERSTITIAL_AD_CLOSE_OFFSET_SEC = 1.0f;
                const float MAIN_CHAPTER_INTERSTITIAL_AD_CLOSE_OFFSET_SEC = 0.5f;
                
                // Worked case: OpenedMaxLevel 12 and BattleResult_MaxLevel 12 give a 1.0 second
                // wait after the ad loads; any mismatch gives 0, so it shows as soon as it is
                // loaded.
                bool needplay_offset = (pProxy.OpenedMaxLevel == pProxy.BattleResult_MaxLevel);
                if (pProxy.BattleResult) {
                    cor = StartCoroutine(PlayInterstitialAd(needplay_offset
                        ? BATTLE_RESULT_INTERSTITIAL_AD_CLOSE_OFFSET_SEC
                        : 0));
                    // Clearing the flag means the battle-result interstitial plays on one focus
                    // only.
                    pProxy.BattleResult = false;
                }
                else if (pProxy.FreeNewChapterOpen) {
                    // The flag is cleared even when the main chapter is not showing, so that
                    // chance to show an ad is dropped, not deferred.
                    pProxy.FreeNewChapterOpen = false;

                    if (pProxy.MainPanelShowingMainChapter)
                        cor = StartCoroutine(PlayInterstitialAd(MAIN_CHAPTER_INTERSTITIAL_AD_CLOSE_OFFSET_SEC));
                }


                // isOverNoBannerLevel yields true, so needPrepareAD alone decides whether this
                // block runs.
                if(isOverNoBannerLevel && needPrepareAD) {
                    // No second interstitial check starts while an interstitial message box is
                    // already open.
                    if(MessageBox.GetIns().HasMessageBox(MessageBoxType.InterstitialAD)==false) {
                        if(AppStartupProxy.Ins.IsAppPveRecessLock) {
                            StartCoroutine(CheckFocusInterstitialAd());                        
                        }
                        else {
                            DialogHelper.AppStartupDialog.HideDialog();
                        }
                    }
                }
                
            }
      
        }
        
        /// <summary>
        /// expired counts frames, not seconds. Starting at 15 and losing 1 before each yield, the
        /// loaded state is checked on 14 frames and the 15th frame ends the coroutine.
        /// </summary>
        private IEnumerator CheckFocusInterstitialAd() {
            float expired = 15f;
            while(AdManager.AdEnable) {
                --expired;
                yield return null;

                if (AdManager.AdEnable == false)
                    yield break;
                if(expired<=0) {
                    yield break;
                }

                bool bLoaded = AdManager.instance.interstitialAdState == AdState.Loaded;
                if(bLoaded) {                   
                    //err. continous showing on iphonex
                    if (DeviceHelper.IphoneX && Screen.width <= Screen.height) {
                        yield break;
                    }


                    // The banner is hidden before the interstitial shows and again from its close
                    // callback, so it stays hidden if the close fires more than once.
                    AdManager.instance.SetBannerVisible(false);//hide all banner
                    AdManager.instance.ShowInterstitialAd(() => { AdManager.instance.SetBannerVisible(false); });//f mopub, close will continously trigger
                    Debug.Log("App Startup ad set invisible");
                    yield break;
                }              
            }
        }

        #endregion

        #region Inner Func

        public static bool isOverNoAdLevel
        {
            get
            {
                return AppStartupProxy.Ins.IsOverNoAdLevel;
            }
        }

        /// <summary>
        /// Worked case: a previous run stored 3 and this instance starts at 0, so this is false;
        /// after IncreaseAppStartupCount both hold 1 and it becomes true.
        /// </summary>
        private bool needPrepareAD
        {
            get
            {
                return appStartupCount == noAdStartupCount;
            }
        }

        private bool isOverNoBannerLevel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reading this getter changes state: it may set needShowAdOnStartup and gameEntered and
        /// bump the stored launch count.
        /// </summary>
        private bool isOverNoBannerLevelOld
        {
            get
            {
                string configValStr; ConfigManager.GetConfig("GameConfig").TryGetValue(ConfigConst.Battle_NoAd, out configValStr);
                int noBannerChapterIndex;

                // A missing key leaves the string null, which also fails to parse, so the
                // threshold falls back to chapter 3 with an error log.
                if(int.TryParse(configValStr, out noBannerChapterIndex)==false) {
                    noBannerChapterIndex = 3;
                    Debug.LogError("error banner index " + configValStr);
                }                           

                int openedChapterIndex = pProxy.OpenedChapterIndex;
                {
                    // Worked case: with threshold 3, opened chapter 4 gives true, and opened
                    // chapter 3 gives false, because the comparison is strict.
                    bool isOverNoBannerChapterIndex = openedChapterIndex > noBannerChapterIndex;
                    if (isOverNoBannerChapterIndex)
                    {
                        if (gameEntered) {
                            needShowAdOnStartup = false;
                        }
                    }
                    else
                    {
                        // Only the first read in a process that finds the player at or below the
                        // threshold counts a launch, because gameEntered then stays true.
                        if (gameEntered == false) { 
                            needShowAdOnStartup = true;
                            gameEntered = true;

                            IncreaseAppStartupCount();
                        }
                    }

                    return isOverNoBannerChapterIndex;
                }

            }
        }

        private int appStartupCount
        {
            get
            {
                // 0 when the key has never been written.
                int appStartupCount = PlayerPrefs.GetInt(PrefsName.RECESS_NO_AD_COUNT, 0);
                return appStartupCount;
            }
        }

        private void IncreaseAppStartupCount()
        {
            // Saving at once keeps the count if the app is killed before Unity's own save.
            PlayerPrefs.SetInt(PrefsName.RECESS_NO_AD_COUNT, ++noAdStartupCount);
            PlayerPrefs.Save();
        }

        #endregion

        #region Braodcast Funcs
        public void OnUIOpen(UIEnum uiEnum)
        {
            // currUI is recorded before any early return, so OnBattleEnd sees every opened UI.
            currUI = uiEnum;

            if (isOverNoBannerLevel == false)
            {
                switch (uiEnum)
                {
                    case UIEnum.UIEnum_BagPanel:
                    case UIEnum.UIEnum_ChallengePanel:
                    case UIEnum.UIEnum_EquipmentPanel:
                    case UIEnum.UIEnum_ExploreLailouPanel:
                    case UIEnum.UIEnum_ExploreLailouSetPanel:
                    case UIEnum.UIEnum_ExploreMiraclePanel:
                    case UIEnum.UIEnum_ExploreTowerPanel:
                    case UIEnum.UIEnum_FriendPanel:
                    case UIEnum.UIEnum_HelpPanel:
                    case UIEnum.UIEnum_InstallOffer:
                    case UIEnum.UIEnum_MainPanel:
                    case UIEnum.UIEnum_QuestPanel:
                    case UIEnum.UIEnum_ShopPanel:
                    case UIEnum.UIEnum_TeamPanel:
                    case UIEnum.UIEnum_ConfigDialog:
                    case UIEnum.UIEnum_SeasonPanel:
                    case UIEnum.UIEnum_BattleResultPanel:
                            break;

                    //invalid case, set to default
                    default:
                        AdManager.instance.SetBannerVisible(true);
                        break;
                }

                return;
            }

             // Listed panels leave the banner as it is and close the startup panel when
             // needPrepareAD holds; any other UI turns the banner on.
             switch (uiEnum)
            {
                case UIEnum.UIEnum_BagPanel:
                case UIEnum.UIEnum_ChallengePanel:
                case UIEnum.UIEnum_EquipmentPanel:
                case UIEnum.UIEnum_ExploreLailouPanel:
                case UIEnum.UIEnum_ExploreLailouSetPanel:
                case UIEnum.UIEnum_ExploreMiraclePanel:
                case UIEnum.UIEnum_ExploreTowerPanel:
                case UIEnum.UIEnum_FriendPanel:
                case UIEnum.UIEnum_HelpPanel:
                case UIEnum.UIEnum_InstallOffer:
                case UIEnum.UIEnum_MainPanel:
                case UIEnum.UIEnum_QuestPanel:
                case UIEnum.UIEnum_ShopPanel:
                case UIEnum.UIEnum_TeamPanel:
                case UIEnum.UIEnum_ConfigDialog:
                case UIEnum.UIEnum_SeasonPanel:
                case UIEnum.UIEnum_BattleResultPanel:
                    if (needPrepareAD) {
                        AppStartupProxy.Ins.HidePanel();
                    }
                    break;
                
                //invalid case, set to default
                default:
                    AdManager.instance.SetBannerVisible(true);
                    break;
            }           
        }

        /// <summary>
        /// Each listed panel either closes the startup panel or, while the recess lock holds,
        /// preloads an interstitial instead.
        /// </summary>
        public void OnUIClose(UIEnum uiEnum)
        {
            if (isOverNoBannerLevel == false)// has not over 3rd chapter
                return;

            switch (uiEnum)
            {
                case UIEnum.UIEnum_BagPanel:
                case UIEnum.UIEnum_ChallengePanel:
                case UIEnum.UIEnum_EquipmentPanel:
                case UIEnum.UIEnum_ExploreLailouPanel:
                case UIEnum.UIEnum_ExploreLailouSetPanel:
                case UIEnum.UIEnum_ExploreMiraclePanel:
                case UIEnum.UIEnum_ExploreTowerPanel:
                case UIEnum.UIEnum_FriendPanel:
                case UIEnum.UIEnum_HelpPanel:
                case UIEnum.UIEnum_InstallOffer:
                case UIEnum.UIEnum_MainPanel:
                case UIEnum.UIEnum_QuestPanel:
                case UIEnum.UIEnum_ShopPanel:
                case UIEnum.UIEnum_TeamPanel:
                case UIEnum.UIEnum_ConfigDialog:
                case UIEnum.UIEnum_SeasonPanel:
                    if(AppStartupProxy.Ins.IsAppPveRecessLock == false) {
                        AppStartupProxy.Ins.HidePanel();
                    }
                    else { 
                        AdManager.instance.LoadInterstitialAd();
                    }
                    break;                
                                
                case UIEnum.UIEnum_BattleResultPanel:
                    {
                        // Closing the battle result both closes the startup panel and preloads the
                        // next interstitial.
                        AppStartupProxy.Ins.HidePanel();
                        AdManager.instance.LoadInterstitialAd();
                    }

                    break;

                //invalid case, set to default
                default:
                    {
                        // UIs outside the list hide the banner and preload an interstitial on
                        // close.
                        AdManager.instance.SetBannerVisible(false);//questpanel prepared hide here
                        AdManager.instance.LoadInterstitialAd();
                    }
                    break;
            }
        }

        public void OnBattleEnd(int level)
        {           
            // The interstitial is preloaded on every battle end, before any banner decision.
            AdManager.instance.LoadInterstitialAd();

            bool needShowBanner = false;
            if (isOverNoBannerLevel)
            {               
                int pve_chapter_to_show_banner = OpenChapterHelper.GetMaxOpenChapterIndex();
                // Worked case: max open chapter 3 gives a threshold of 3*100-1 = 299, so level 299
                // shows the banner and level 298 hides it.
                needShowBanner = (level >= pve_chapter_to_show_banner * 100 - 1);
            }

            // The banner is only changed while the battle result panel is the current UI;
            // elsewhere the value computed above is dropped.
            if (currUI == UIEnum.UIEnum_BattleResultPanel) {
                AdManager.instance.SetBannerVisible(needShowBanner);
            }
        }

        public void OnAppStartup()
        {
            // The banner's load callback is empty, so its unit and height are ignored.
            AdManager.instance.CreateBanner((adUnit, height) => { });
        }

        #endregion

        /// <summary>
        /// Polls once per frame until an interstitial is loaded. It only ends when ads are
        /// disabled, the chapter gate fails, or an ad is shown; the local counter does not end the
        /// loop.
        /// </summary>
        private IEnumerator PlayInterstitialAd(float expiredSec = 5f)
        {
            float expired = 10f;
            while (true)
            {
                --expired;

                if (AdManager.AdEnable == false)
                    yield break;

                int pve_chapter_to_show_interstitial = OpenChapterHelper.GetMaxOpenChapterIndex();
                int cur_chapter = pProxy.OpenedChapterIndex;
                // Worked case: max open chapter 5 and current chapter 4 stop the coroutine with no
                // ad, while 4 and 4 keep polling.
                if (pve_chapter_to_show_interstitial > cur_chapter) {
                    yield break;
                }
                
                if (AdManager.instance.interstitialAdState == AdState.Loaded)
                {
                    // A zero or negative delay shows the ad at once. Otherwise the coroutine waits
                    // that many seconds and then shows it without checking again that it is still
                    // loaded.
                    if (expiredSec <= 0) {
                        AdManager.instance.ShowInterstitialAd();
                        yield break;
                    }

                    yield return new WaitForSeconds(expiredSec);

                    AdManager.instance.ShowInterstitialAd();
                    yield break;
                }             

                yield return null;
            }
        }

        private void OnSceneChange(Scene prev, Scene curr)
        {
            // Each scene change preloads an interstitial before checking the scene name.
            AdManager.instance.LoadInterstitialAd();

            if (curr.name == "Startup_U")
            {
                // isOverNoBannerLevelOld is only read when isOverNoAdLevel is false, so the launch
                // count and gameEntered only change on these two scenes under that condition.
                if (isOverNoAdLevel == false && isOverNoBannerLevelOld)
                {
                    var panel = AppStartupProxy.Ins;
                    panel.OnStartup();
                }
            }

            if (curr.name == "pf_MenuChallenge") {
                if (isOverNoAdLevel == false && isOverNoBannerLevelOld)
                {
                    var panel = AppStartupProxy.Ins;
                    panel.OnStartup();
                }
            }


        }

        private void AddMessengerListeners()
        {   
            // Paired with the removal in OnDestroy, so the battle-end handler does not outlive
            // this object.
            Messenger.AddListener<int>(MessengerEvents.ON_BATTLE_END_AD, OnBattleEnd);
        }
    }
}
