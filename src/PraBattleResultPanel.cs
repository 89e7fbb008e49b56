/*
 * Settles a finished round: showWinOrLose prices the round from its stats and level definition
 * into sumCoins, fills the breakdown, and plays the win or loss animation and effects. The next,
 * replay, fail and no-ad buttons lead to OnPlay, which updates ad frequency counters in
 * PlayerPrefs and then calls EnterMainPanel. EnterMainPanel may divert to a transfer or prop guide
 * panel; otherwise it pays sumCoins, moves the stage on or marks the failure, and shows an
 * interstitial or video ad. OnClickAd doubles sumCoins through a rewarded video and pays it at
 * once, and the shared IsDouble flag stops EnterMainPanel paying again. DoDigitalGrowth counts the
 * total text up, and OnDestroy stops its coroutine and tween.
 */
using VELVEREN.Data;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using UnityEngine.UI;
using UnityEngine;
using VELVEREN.Sound;
using UnityEngine.Sprites;
using quarolio;

/// <summary>
/// Perform calculations on coins and show victory or failure
/// </summary>
public partial class PraBattleResultPanel : MonoBehaviour
{
	[HideInInspector]
	public GameView gameView;
	public Text killCoins;
	public Text headShotCoins;
	public Text hpCoins;
	public Text levelCoins;
	[SerializeField]
	private Text totalCoins;
	public Text currLevel;
	public Animation mAnimation;
	public Button btn_next;
	public Button btn_replay;
	public Button btn_next_fail;
	public GameObject go_Win;
	public GameObject go_fail;
	public GameObject goFx;
	private GameObject go_fx_left;
	private GameObject go_fx_right;

	[HideInInspector]
	public CsGameView csView;
	public Button btn_AD;
	public GameObject goLoading;
    public GameObject goPlay;
	private int sumCoins;
    [SerializeField]
    private GameObject goBtnSuccess;
    [SerializeField]
    private GameObject goBtnFail;
    [SerializeField]
    private Image mImgAd;
    [SerializeField]
	private Text coins;
	[SerializeField]
	private Animation aniDouble;
	/// <summary>
	/// Set only after the first doubling pays; EnterMainPanel and OnClickAd read it to pick their
	/// paths.
	/// </summary>
	private bool IsDouble;

	[SerializeField]
	private GameObject goHasAd;
	[SerializeField]
	private GameObject goNoAd;
	[SerializeField]
	private Button btnNextNoAD;
	[SerializeField]
	private FlyIconAnim flyIconCtrl;

	public Sprite coinBig;
	public Image coinImg;
	Coroutine cor;
	LTDescr lTDescr;

    void Awake()
    {
		// The ad button and the has-ad group show only when a rewarded video is ready, the no-ad
		// group otherwise; without RecordEnterGame none of them is touched.
		if (StaticConstants.RecordEnterGame)
		{
			btn_AD.gameObject.SetActive(Advertisements.Instance.HasRewardedVideo());
			goHasAd.SetActive(Advertisements.Instance.HasRewardedVideo());
			goNoAd.SetActive(!Advertisements.Instance.HasRewardedVideo());
			StatisticsUpload.Upload(StatisticsUploadEventName.enter_panel, MyPanelPath.ANDButtonPanelPath);
		}
    }
    void Start()
	{

		// The four non-ad buttons share OnPlay; btn_AD is wired only with RecordEnterGame,
		// matching Awake.
		btn_next.onClick.AddListener(OnPlay);
		btn_replay.onClick.AddListener(OnPlay);
		btn_next_fail.onClick.AddListener(OnPlay);

		btnNextNoAD.onClick.AddListener(OnPlay);

		if (StaticConstants.RecordEnterGame)
		{
			btn_AD.onClick.AddListener(OnClickAd);
		}
	}

	public void showWinOrLose(PlayerShootParam param)
	{
		// The round's coins: each enemy killed pays the level's bullet coins, each head shot its
		// combo coins, each hp left one coin, and a won level its one-star coins.
		gameView = GameView.instance;
		// The win flag goes into bParam.param.IsWin, which PlaySettleFx reads, while the pass
		// coins, the win and fail groups and the sound below read gameView.isWin.
		gameView.bParam.param.IsWin = param.win;
		LevelDefine level = LevelSys.Instance().GetLevelDefineById(param.currlevel);
		int kill = param.killEnemeys * level.coinsBullet;
		int head = param.headShot * level.coinsCombo;
		int pass = gameView.isWin ? level.coinsStar1 : 0;
		killCoins.text = kill.ToString();
		headShotCoins.text = head.ToString();
		hpCoins.text = param.residueHp.ToString();
		levelCoins.text = pass.ToString();
		currLevel.text = param.currlevel.ToString();
		// Example: 5 kills at 10, 2 head shots at 20, 30 hp left and a 100 coin pass give 50 + 40
		// + 30 + 100 = 220.
		sumCoins = kill + head + param.residueHp + pass;
		// The chosen mate's gold skill and the gold talent raise the coins.
		quarolio.GameMateDefine goldMate = UIManager.GetGameMateBySkillType(Global.MateSkillType.AddGoldsOutput);
		// A mate skill of 0.1 and a talent value of 0.05 add RoundToInt(220 × 0.15) = 33, making
		// 253; with no such mate only the talent value applies.
		sumCoins += Mathf.RoundToInt(sumCoins * ((goldMate != null ? goldMate.skillResult : 0f) + TalentModel.Instance.GetTalentValue(2)));
		totalCoins.text = sumCoins.ToString();
		go_Win.SetActive(gameView.isWin);
		go_fail.SetActive(!gameView.isWin);
		AniEventEnter(gameView.isWin ? SoundEnum.Victory : SoundEnum.Defeat);
		PlaySettleFx();
	}

	// Whether the coins won earn the home panel's reward.
	private bool CanRewards(int coins)
	{
		return coins > 0;
	}

	public void PlaySettleFx()
	{
		if (goFx != null)
		{
			// The first two children of goFx are cached on first use, so goFx needs at least two.
			if (go_fx_left == null)
				go_fx_left = goFx.transform.GetChild(0).gameObject;
			if (go_fx_right == null)
				go_fx_right = goFx.transform.GetChild(1).gameObject;

			if (gameView.bParam.param.IsWin)
			{
				go_fx_left.SetActive(true);
				go_fx_right.SetActive(true);
			}
			else
			{
				go_fx_left.SetActive(false);
				go_fx_right.SetActive(false);
			}
		}
	}

	private void OnPlay()
	{
		if (gameView.bParam.param.IsWin)
		{
			// Both ad calls can run on one tap: a win with all stages finished gives 24 and then
			// 100.
			AdMgr.Instance.ShowNoVedio(24);
		}

		if (MyStageInfoManager.Instance.IsFinished())// All stages are over
		{
			AdMgr.Instance.ShowNoVedio(100);
		}

		//Ad calculation act,Interstitial advertising frequency and interval
		if (StaticConstants.RecordEnterGame)
		{
			var count = PlayerPrefs.GetInt(MyConfig.WinAsweek);
			var downTime = PlayerPrefs.GetInt(GameConst.RealVictoryKeepTimeKey);
			// The counter goes round 0 to 4 and advances on wins and losses alike; with a stored
			// 4, 0 is written back and a win sets AddLuckyStarKey to 2.
			PlayerPrefs.SetInt(MyConfig.WinAsweek, (count + 1) % 5);

			//Give victory 24 hours
			if (gameView.isWin)
			{
				var isToday = TimeChange.instance.IsToday(new DateTime(downTime));
				if (isToday)
				{
					if ((count + 1) % 5 == 0)
					{
						PlayerPrefs.SetInt(GameConst.AddLuckyStarKey, 2);
					}
				}
				else
				{
					if ((count + 1) % 5 == 0)
					{
						PlayerPrefs.SetInt(GameConst.AddLuckyStarKey, 2);
					}
				}
			}

			if (HomePanelController.IsFirst || PlayerPrefs.GetInt(MyConfig.Enter_Reward_Inter, -1) == 1)
			{
				PlayerPrefs.SetInt(MyConfig.Enter_Reward_Inter, 0);
			}
		}
		EnterMainPanel();
	}

	private void EnterMainPanel()
	{
		// If the current stage is the exchange point counter, a chance to transfer will pop up here
		if (Facade.Instance<MyStageManager>().levelPlace < 3 && StaticConstants.RecordEnterGame)
		{
			if (MyStageInfoManager.Instance.curStageTableId == 3)
			{
				if (!UITransferSchedule.isOpen)
				{
					FacadeInit.Instance<UIManager>().OpenUI(UIPath.UITransferSchedule);
				}
				return;
			}
			else if (MyStageInfoManager.Instance.curStageTableId == 5)
			{
				if (!UITransferSchedule.isOpen)
				{
					FacadeInit.Instance<UIManager>().OpenUI(UIPath.UITransferSchedule);
				}
				StatisticsUpload.Upload(StatisticsUploadEventName.enter_panel, MyPanelPath.TransferHintPanelPath);
				return;
			}
		}

        // Coins are added before the stage advances, on both win and loss, unless the ad's double
        // already paid them.
        if (!IsDouble)
            MyCoinsInfoManager.Instance.AddCoins(sumCoins);

		if (gameView.isWin)
		{
			MyStageInfoManager.Instance.curStageTableId = Facade.Instance<MyStageManager>().currentStage.StageId;
			// Example: current StageId 7 makes curStageTableId 8 before the next stage opens.
			MyStageInfoManager.Instance.curStageTableId += 1;
			MyStageInfoManager.Instance.OpenNextStageIndex();
		}
		else
		{
			Facade.Instance<MyStageManager>().isFail = true;
		}

		//"After the prop store guide is completed, it directly returns to the main panel
		if (MyStageInfoManager.Instance.curStageTableId >=10 || gameView.isWin == false)
		{
			// The guide opens only while the key is unset, so once until prefs are cleared;
			// returning here also skips the ad call below.
			if (PlayerPrefs.HasKey(GameConst.ShowPropGuidePanel) == false && StaticConstants.RecordEnterGame)
			{
				PlayerPrefs.SetInt(GameConst.ShowPropGuidePanel, 1);
				FacadeInit.Instance<UIManager>().OpenUI(UIPath.PropGuidePanel);
				return;
			}
		}

        if (StaticConstants.CanShowInterstitalAND)
        {
            AdMgr.Instance.EnableLoading();
        }

        AdMgr.Instance.ShowInterstitialOrVideoAd(AdMgr.PostionType.result , isSucceed => {
            // IsFirst becomes true only when the ad failed and LoadAllition is 1.
            HomePanelController.IsFirst = !isSucceed && PlayerPrefs.GetInt(MyConfig.LoadAllition) == 1;

            if (PlayerPrefs.GetInt(MyConfig.Enter_Reward_Inter) == 1)
            {
                PlayerPrefs.SetInt(MyConfig.Enter_Reward_Inter, 0);
            }
            // The loading overlay is removed here only after a win with RecordEnterGame.
            if (gameView.isWin && StaticConstants.RecordEnterGame)
            {
                AdMgr.Instance.DisableLoading();
            }
        });
	}

	public void OnClickAd()
	{
		if (PlayerPrefs.GetInt(MyConfig.HasAd) == 0)//Turn off mutual inducement button
		{
			Advertisements.Instance.CloseBannerAdEx();
		}
		StatisticsUpload.Upload(StatisticsUploadEventName.button_click, MyPanelPath.ANDButtonPanelPath, "btnAD");

        MyStageInfoManager.Instance.curStageTableId = Facade.Instance<MyStageManager>().currentStage.StageId;

		// IsDouble is false for the first tap, which uses the Advertisements branch. Once that
		// doubling is paid, later taps use AdMgr.
		if (IsDouble)
		{
			if (StaticConstants.CanShowInterstitalAND)
			{
				AdMgr.Instance.EnableLoading();
			}

				AdMgr.Instance.ShowRewardVedio(AdMgr.PostionType.result, (success, err, amount) =>
			{

				// After a first doubling to 506, this doubles again: 506 becomes 1012, all 1012 is
				// paid, and the count runs from 506 to 1012.
				sumCoins = (success ? sumCoins * 2 : sumCoins);
				if (success)
				{
					MyCoinsInfoManager.Instance.AddCoins(sumCoins);
					DoDigitalGrowth(totalCoins, sumCoins / 2, sumCoins, () =>
					{
						goHasAd.gameObject.SetActive(false);
						btn_AD.gameObject.SetActive(false);
					});
				}

				if (StaticConstants.CanShowInterstitalAND)
				{
					AdMgr.Instance.DisableLoading();
				}
			});
		}
		else
		{
			var pram = new AdParam() { Pos = "Result", };
			Advertisements.Instance.ShowRewardedVideo(pram, (success, result,i) =>
			{
				if (StaticConstants.CanShowInterstitalAND)
				{
					AdMgr.Instance.EnableLoading();
				}

				// Example: 253 becomes 506 and all 506 is paid now, with the count running from
				// 253 to 506; a failed video leaves sumCoins and IsDouble unchanged.
				sumCoins = success ? sumCoins * 2 : sumCoins;
				if (success)
				{
					MyCoinsInfoManager.Instance.AddCoins(sumCoins);
					// Set at once, so the coins just paid are not paid again on leaving.
					IsDouble = true;
					DoDigitalGrowth(totalCoins, sumCoins / 2, sumCoins, () =>
					{
						goHasAd.gameObject.SetActive(false);
						btn_AD.gameObject.SetActive(false);
						goNoAd.gameObject.SetActive(true);
					});
					aniDouble.Play("Anim_ShipJump");

					//隐藏广告按钮
					Advertisements.Instance.CloseBannerAdEx();
				}

				if (StaticConstants.CanShowInterstitalAND)
				{
					AdMgr.Instance.DisableLoading();
				}
			});
		}
	}

	/// <summary>
	/// The method of excitation to get rewards, it is called when you need to quit the video early
	/// Attention! : must waiting the callback Finished and null-check！
	/// </summary>
	private void OnReceiveReward()
	{
		goLoading.SetActive(false);
		goPlay.SetActive(true);

		MyCoinsInfoManager.Instance.AddCoins(sumCoins);

		// IsFirst is set only when the count-up ends, true for any positive total.
		DoDigitalGrowth(totalCoins, 0, sumCoins, () => { HomePanelController.IsFirst = CanRewards(sumCoins); });

		// Next(10, 100) yields 10 to 99; the 49 values from 51 to 99 set LoadAllition to 1, the
		// other 41 set 0.
		var random = Soul.Instance.Rnd.Next(10, 100);
		PlayerPrefs.SetInt(MyConfig.LoadAllition, random > 50 ? 1 : 0);
	}

	public void OnComplete()
	{
		goLoading.SetActive(false);
		goPlay.SetActive(true);
		FacadeInit.Instance<UIManager>().BackUI(UIPath.HomePanel);
	}

	public void AniEventEnter(SoundEnum sound)
	{
		Facade.Instance<MusicManager>().Play(sound);
		// Victory and Defeat each pick their entry clip; LEAVE plays only its sound and shows the
		// success or failure buttons by gameView.isWin.
		if (sound == SoundEnum.Victory)
		{
			mAnimation.Play("In");
		}
		if (sound == SoundEnum.Defeat)
		{
			mAnimation.Play("Defeat_IN");
		}
		if (sound == SoundEnum.LEAVE)
		{
			goBtnSuccess.SetActive(gameView.isWin);
			goBtnFail.SetActive(!gameView.isWin);
		}
	}

	/// <summary>
	/// Number function
	/// </summary>
	private void DoDigitalGrowth(Text text, int fromValue, int targetValue, [Optional] Action callback)
	{
		IEnumerator Do()
		{
			// WaitForSeconds uses scaled time, so the count starts after a 1 s pause and runs 1 s
			// more; Floor keeps the text whole during the tween.
			yield return new WaitForSeconds(1f);
			// Only the latest tween and coroutine are kept, so OnDestroy stops just those.
			lTDescr = LTManager.instance().change(f =>
			{
				text.text = Mathf.Floor(f).ToString();
			}, fromValue, targetValue, 1);

			lTDescr.setOnComplete(() =>
			{
			   if (callback != null)
				{
					callback();
				}
			});
		}
		cor = StartCoroutine(Do());
	}

	/// <summary>
	/// Stops the pending count-up so it no longer writes to the text after this panel is gone.
	/// </summary>
	void OnDestroy()
	{
		if (lTDescr != null)
		LTManager.instance().cancel(lTDescr.id);
		if (cor!=null)
		StopCoroutine(cor);
	}
}
