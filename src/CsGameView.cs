/*
 * Keeps the GameMediator passed to registerMediator and exposes a PlayerProxy that only this class
 * can set; the panel, result, level-entry and practice methods have empty bodies, so calling them
 * changes nothing.
 */
using VELVEREN.Data;
using DG.Tweening;
using quarolio;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CsGameView : MonoBehaviour
{
	private PlayerShootParam mParam;

	private GameMediator mGameMediator;

	public PlayerProxy pProxy
	{
		get;
		private set;
	}

	private void Awake()
	{
	}

	public void registerMediator(GameMediator mediator)
	{
		mGameMediator = mediator;
	}

	public void ShowMainPanel()
	{
	}

	public void showWinOrlose(PlayerProxy pProxy, Action tryMore)
	{
	}

	private void loadFinished(UnityEngine.Object uobj, string path, string assetname)
	{
	}

	public void OnLevelEnter()
	{
	}

	private void DoJobPractice(int stageId)
	{
	}
}
