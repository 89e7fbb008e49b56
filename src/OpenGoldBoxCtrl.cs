/*
 * Runs a gold box panel with two ways to claim golds. The plain claim moves golds from
 * MoneyManager's MaxHeap into the coin balance when MaxHeap holds enough, and otherwise opens the
 * gold request panel. The double claim shows a rewarded video first and pays golds only after it
 * succeeds. Both claims record the day of year, clear IsNotGetFreeBox, advance three new-user
 * tasks, invoke OnReceivedGolds and play the box animation that hides the panel. PlayAniDollar
 * loops the button's coin sprite, and OnDestroy cancels both tweens the class keeps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Sound;

public partial class OpenGoldBoxCtrl : MonoBehaviour
{
	public Button btnGet;
	public Button btnDouble;

	public Action OnReceivedGolds;
	public Text goldText;
	/// <summary>
	/// Set from outside before the panel is used; both claims pay this amount.
	/// </summary>
	[HideInInspector]
	public int golds;
	public Animation mAnimation;
	/// <summary>
	/// Parent whose children, looked up by the names 0 to 8, supply the sprites PlayAniDollar
	/// cycles through.
	/// </summary>
	public Transform rewardLoading;
	LTDescr LtdChange;
	LTDescr ltdDelay;


	// Use this for initialization
	void Start()
	{
		btnGet.onClick.AddListener(OnClickGet);
		btnDouble.onClick.AddListener(OnClickDouble);

        MyStageInfoManager.Instance.curStageTableId = Facade.Instance<MyStageManager>().currentStage.StageId;
        PlayerPrefsManager.SetString("curStageTableId", MyStageInfoManager.Instance.curStageTableId.ToString());
        StatisticsUpload.Upload(StatisticsUploadEventName.ui_enter, "button_ type_ open gold box", "本关");
    }

	public void OnEnter()
	{
	}

	void OnClickGet()
	{
        MyStageInfoManager.Instance.curStageTableId = Facade.Instance<MyStageManager>().currentStage.StageId;
        PlayerPrefsManager.SetString("curStageTableId", MyStageInfoManager.Instance.curStageTableId.ToString());

        StatisticsUpload.Upload(StatisticsUploadEventName.button_click, "button_ type_ open gold box", "get normal");

		// Example: golds 50 with MaxHeap at 80 leaves 30 there and adds 50 coins; with MaxHeap at
		// 40 nothing is paid and the request panel opens.
		if (FacadeInit.Instance<MoneyManager>().MaxHeap.CurrentValue >= golds)
		{
			FacadeInit.Instance<MoneyManager>().MaxHeap.CurrentValue -= golds;
			FacadeInit.Instance<MyCoinsInfoManager>().AddCoins(golds);
			// The value saved is the day of the year, 1 to 366, not a tick count.
			PlayerPrefs.SetInt(GameConst.LastOpenBoxTicks, DateTime.Now.DayOfYear);

			PlayerPrefs.SetInt(GameConst.IsNotGetFreeBox, 0);

			FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.AddClickBtn, 1);
			FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.GetGold);
			FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.ChangeGold);

			OnReceivedGolds();
			// close defaults to true, so the panel hides when the box clip ends.
			PlayVideoAni(null);
		}
		else
		{
            StatisticsUpload.Upload(StatisticsUploadEventName.error, "gold not enough", "");
            FacadeInit.Instance<UIManager>().OpenUI(UIPath.UIGoldRequest);
		}
		// Runs on both branches, including the one that pays nothing.
		PlayAniDollar();
		PlaySound(SoundEnum.COMMONBUTTON);
	}

    void OnClickDouble()
	{
        MyStageInfoManager.Instance.curStageTableId = Facade.Instance<MyStageManager>().currentStage.StageId;
        PlayerPrefsManager.SetString("curStageTableId", MyStageInfoManager.Instance.curStageTableId.ToString());

        StatisticsUpload.Upload(StatisticsUploadEventName.button_click, "button_ type_ open gold box", "get double");

        if (StaticConstants.CanShowInterstitalAND)
		{
			AdMgr.Instance.EnableLoading();
		}

		PlayerPrefs.SetInt("LastOpenBoxTest", DateTime.Now.DayOfYear);


        BetterList<string> list = new BetterList<string>();
        list.Add("MinRankHistory");
        AdMgr.Instance.UnlockHasVedioAllPostions(list);


        // On failure the loading overlay is removed and nothing is paid. On success the box clip
        // plays without hiding the panel; when it ends, golds are added with nothing taken from
        // MaxHeap, then the clip plays again and this second play hides the panel.
        AdMgr.Instance.ShowRewardVedio(AdMgr.PostionType.unlock, (s, lbl, i) =>
		{
			if (!s)
			{
				AdMgr.Instance.DisableLoading();
				return;
			}

			AdMgr.Instance.DisableLoading();
			PlayVideoAni(() =>
			{
				StatisticsUpload.Upload(StatisticsUploadEventName.uisuccess, "button_ type_ open gold box", "open double gold");

                FacadeInit.Instance<MyCoinsInfoManager>().AddCoins(golds);
				PlayerPrefs.SetInt(GameConst.LastOpenBoxTicks, DateTime.Now.DayOfYear);

				PlayerPrefs.SetInt(GameConst.IsNotGetFreeBox, 0);

				FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.AddClickBtn, 1);
				FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.GetGold);
				FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.ChangeGold);

				OnReceivedGolds();
				PlayVideoAni(null);
				PlayAniDollar();
				PlaySound(SoundEnum.COMMONBUTTON);
			}, false);
		});
	}

	public void PlayAniDollar()
	{
		if (LtdChange != null)
			LTManager.instance().cancel(LtdChange.id);
		// Tweens a value from 0 to 8 over 8/30 s, about 0.27 s, ping-ponging without end; each
		// update truncates it, so 3.7 picks the child named 3, and a name with no child gives a
		// null sprite.
		LtdChange = LTManager.instance().change(v =>
	   {
		   int index = (int)v;

		   btnGet.transform.Find("gold_img").GetComponent<Image>().sprite = rewardLoading.Find(index.ToString())?.GetComponent<Image>().sprite;
	   }, 0, 8, 8f / 30).setLoopPingPong();
	}

    public void PlaySound(SoundEnum sound)
    {
        Facade.Instance<MusicManager>().Play(sound);
    }

    // Plays the box's animation; when it ends, runs onComplete and, with close, hides the panel.
    void PlayVideoAni(Action onComplete, bool close = true)
    {
        mAnimation.Play();
        float length = mAnimation.clip != null ? mAnimation.clip.length : 0f;
        // With no clip the delay is 0 s. Only the latest delay is kept in ltdDelay, so OnDestroy
        // cancels that one.
        ltdDelay = LeanTween.delayedCall(length, () =>
        {
            onComplete?.Invoke();
            if (close)
            {
                gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// Cancels pending tweens so their closures don't run against this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        if (ltdDelay != null)
            LTManager.instance().cancel(ltdDelay.id);
        if (LtdChange != null)
            LTManager.instance().cancel(LtdChange.id);
    }
}
