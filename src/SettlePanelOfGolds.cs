/*
 * Plays a settlement particle effect on the "BallViewUILayer" UI layer, then runs the callback
 * given to showWinOrLose. showWinOrLose stores the callback and starts the effect; the effect's
 * copy is destroyed once its start delay plus duration have passed, and a separate delay runs the
 * callback. If the effect has no ParticleSystem, neither delayed call is scheduled, so the
 * callback never runs.
 */
using System;
using VELVEREN.Data;
using AW.Game.Gui;
using BestHTTP.JSON;
using Sfs2X.Entities.Data;
using Facebook.Unity;
using VELVEREN.Data.Protobuf;
using Firebase.Analytics;
using quarolio;
using StargateSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettlePanelOfGolds : MonoBehaviour
{
	private Action DoJob;

	public GameObject goFx;

	private GameObject go_fx_left;

	private GameObject go_fx_right;

	public OpenGoldBoxCtrl openGoldBoxCtrl;

	private void Start()
	{
	}

	public void showWinOrLose(PlayerShootParam param, Action tryMore)
	{
		this.DoJob = tryMore;
		this.PlaySettleFx();
	}

	private void PlaySettleFx()
	{
		this.go_fx_left = UnityEngine.Object.Instantiate<GameObject>(this.goFx);
        this.go_fx_left.transform.SetParent(GuiSystem.GetUIEntity("BallViewUILayer").transform, false);
		this.go_fx_left.transform.position = new Vector3(1f, 0f, 5.5f);
		this.go_fx_left.transform.localScale = Vector3.one;
		ParticleSystem component = this.go_fx_left.GetComponent<ParticleSystem>();
		if (component != null)
		{
			// Lifetime example: a constant start delay of 0.5 and a duration of 2 give 0.1 + 0.5 +
			// 2 = 2.6 seconds; other delay modes add 0.1, and a zero duration counts as 4.
			float num = 0.1f;
			if (component.main.startDelay.mode == ParticleSystemCurveMode.Constant)
			{
				num += component.main.startDelay.constant;
			}
			else if (component.main.startDelay.mode == ParticleSystemCurveMode.TwoConstants)
			{
				num += component.main.startDelay.constantMax;
			}
			else
			{
				num += 0.1f;
			}
			if (component.main.duration > 0f)
			{
				num += component.main.duration;
			}
			else
			{
				num += 4f;
			}
			BaseShootView.TimeScaleHandle(this.go_fx_left, component);
            UIUtil.ChangeChildLayer(this.go_fx_left.transform, 20, null);
			LeanTween.delayedCall(num, delegate
			{
				UnityEngine.Object.Destroy(this.go_fx_left);
			});
			// A Reducecoefficient of 0 gives 1.2 seconds, and 1 gives 2.4; the time scale is read
			// when the call is scheduled.
			LeanTween.delayedCall(1.2f * ((BaseShootView.Reducecoefficient != 0f) ? (BaseShootView.Reducecoefficient * 2f) : 1f), delegate
			{
				this.EnterMainPanel();
			}).LTSetTimeScale(Time.timeScale);
		}
	}

	private void EnterMainPanel()
	{
		if (this.DoJob != null)
		{
			this.DoJob();
		}
	}

	public void CreatEnterPanel()
	{
		Worker(AppEntry.Instance.LauncherModule.data.stage);
	}

	private void Worker(StageWrapperData wrapperData)
	{
		// Only logs when the network is unreachable; the stage data goes unused.
		if (!NetMgr.instance.isReachability())
		{
			Debug.LogError("无有效网络,不调用定时活动接口");
		}
	}

	private void OnDestroy()
	{
		// A delayed EnterMainPanel firing after destruction finds DoJob null and runs nothing.
		this.DoJob = null;
        this.go_fx_left = null;
		this.go_fx_right = null;
	}
}
