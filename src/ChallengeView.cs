using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeView : MonoBehaviour
{
	[SerializeField]
	private Button BtnRight;

	[SerializeField]
	private Button BtnLeft;

	private PageView scrollMgr;

	private void Start()
	{
		// Each arrow is optional; clearing listeners first leaves exactly one handler.
		if (BtnRight != null)
		{
			BtnRight.onClick.RemoveAllListeners();
			BtnRight.onClick.AddListener(goToNext);
		}
		if (BtnLeft != null)
		{
			BtnLeft.onClick.RemoveAllListeners();
			BtnLeft.onClick.AddListener(goToPrev);
		}
		// The list shows the stages of the mode on show; its pages give their items their own worker.
		showChallenge(DataManager.Instance.gameWrapperData.GetStageList(GameConfig.currentGameMode), null);
	}

	// Lays the stages out on the pages of the page view, a page's items at a time.
	public void showChallenge<T>(List<T> challenge, Action<StageWrapperData> worker) where T : StageWrapperData
	{
		scrollMgr = GetComponentInChildren<PageView>();
		int perPage = ((ChallengePage)scrollMgr.cellPrefab).NUMBER_OF_COLUMNS;
		List<List<T>> pages = new List<List<T>>();
		for (int i = 0; i < challenge.Count; i += perPage)
		{
			pages.Add(challenge.Skip(i).Take(perPage).ToList());
		}
		scrollMgr.InitializeWithData(pages);
	}

	private void goToNext()
	{
		// Paging is non-looping here, unlike the reward carousel, so it stops at either end.
		scrollMgr.ScrollRight(isLoop: false);
	}

	private void goToPrev()
	{
		scrollMgr.ScrollLeft(isLoop: false);
	}
}
