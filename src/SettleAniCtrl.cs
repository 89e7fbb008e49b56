/*
 * Holds four Bezier paths, serialized positions, three medal objects and a bullet object for a
 * settlement animation started through PlayStarAni with shot parameters, a count and two
 * callbacks.
 */
using System;
using VELVEREN.Data;
using UnityEngine;

public class SettleAniCtrl : MonoBehaviour
{
	private LTBezierPath ltPathCopper;

	private LTBezierPath ltPathSliver;

	private LTBezierPath mainPathStar;

	private LTBezierPath mainPathBullet;

	[SerializeField]
	private Transform[] pos;

	[SerializeField]
	private GameObject go_Copper;

	[SerializeField]
	private GameObject go_Sliver;

	[SerializeField]
	private GameObject go_Gold;

	[SerializeField]
	private GameObject bullet;

	private float aniTime;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void PlayStarAni(PlayerShootParam param, int count, Action callback, Action done = null)
	{
	}

	private void BulletAni(int count, Action CallBack = null)
	{
	}
}
