/*
 * Tracks the current wave's target counts and maps each target to its marker. OnWaveInit asks
 * TargetManager for the round's remaining targets and resets both counters, the dictionary and the
 * count text. SetTargetCount refreshes the remaining count from the manager during play.
 * OnTargetActive walks the dictionary, so OnWaveInit must come first, because the dictionary only
 * exists after Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TargetStateContrlUI : MonoBehaviour
{
	public Transform slider;

	[SerializeField]
	private RectTransform startPos;

	[SerializeField]
	private RectTransform endPos;

	/// <summary>
	/// A new dictionary is created on every wave, so markers from the previous wave are no longer
	/// reachable here.
	/// </summary>
	public Dictionary<TargetObject, TargetItemUI> dicTargetSign;

	public Text targetCount;

	[HideInInspector]
	public int currRoundTargetCount;

	/// <summary>
	/// Reassigned from TargetManager rather than decremented here, so it always matches the
	/// manager's remaining count.
	/// </summary>
	[HideInInspector]
	public int residueTargetCount;

	[SerializeField]
	private GameObject tapTips;

	private Camera uiCamera;

	[SerializeField]
	private Animation goAni;

	[SerializeField]
	private Animation tapAni;

	[SerializeField]
	private Canvas mCanvas;

	private LTDescr ltDescr;

	private void Start()
	{
	}

	public void OnWaveInit(TargetManager targetMgr, int currRound)
	{
		Init(targetMgr, currRound, targetMgr.GetRemainEnemys(currRound));
	}

	// The count shows the round's targets still standing.
	public void SetTargetCount(TargetManager targetMgr, int currRound)
	{
		residueTargetCount = targetMgr.GetRemainEnemys(currRound);
		// The text is optional, and the counter is still updated without it.
		if (targetCount != null)
			targetCount.text = residueTargetCount.ToString();
	}

	public void PlayReadyAni()
	{
	}

	public void PauseReadyAni(bool isPause)
	{
	}

	public float ReadyTime()
	{
		return default;
	}

	// A new wave: all its targets are still to come and none has a marker yet.
	private void Init(TargetManager targetMgr, int currRound, int targetCount_)
	{
		// At wave start, the total and the remaining count are equal. For example, 6 remaining
		// targets set both to 6.
		currRoundTargetCount = targetCount_;
		residueTargetCount = targetCount_;
		dicTargetSign = new Dictionary<TargetObject, TargetItemUI>();
		if (targetCount != null)
			targetCount.text = residueTargetCount.ToString();
	}

	// The targets are out: each marker starts following its target.
	public void OnTargetActive()
	{
		foreach (KeyValuePair<TargetObject, TargetItemUI> sign in dicTargetSign)
			sign.Value.OnTargetActive(0f, sign.Key);
	}

	public void OnChangeTargetSpeed()
	{
	}

	public void OnPauseOrStart(bool isPause)
	{
	}

	private void OnReset(TargetManager targetMgr, int currRound, int targetCount)
	{
	}

	public void OnTargetDie(TargetObject targetObj)
	{
	}

	public void ShowOrHideTapTips(bool isShow)
	{
	}

	public void OnGameOver()
	{
	}

	private void OnDestroy()
	{
	}
}
