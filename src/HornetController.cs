/*
 * Holds the data a hornet effect carries. InitData copies the emitter, target manager, buff id,
 * round and player attack into fields, and the remaining methods hold no statements.
 */
using Bomber;
using bomber.protocol;
using System.Collections.Generic;
using UnityEngine;

public class HornetController : MonoBehaviour
{
	public GameObject effectAttack;
	public GameObject effectHide;
	public AudioSource beeFlying;
	private int mTrigerBuffID;
	private TargetManager mTargetMgr;
	private int mRound;
	private List<TargetObject> mTargets;
	private int mPlayerAttack;
	private int mBuffID;
	private TargetObject mEmitter;

	/// <summary>
	/// No other shown code sets these fields, so they stay at their defaults until this runs.
	/// </summary>
	public void InitData(TargetObject emitter, TargetManager targetMgr, int buffID, int round, int playerAttack)
	{
		mEmitter = emitter;
		mTargetMgr = targetMgr;
		mBuffID = buffID;
		mRound = round;
		mPlayerAttack = playerAttack;
	}
	private void AddBuff()
	{
	}
	private void OnDestroy()
	{
	}
	private void StopSound()
	{
	}
}
