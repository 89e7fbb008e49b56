/*
 * Holds references for a buff tip: the owning buff, its text, the tip object, an alpha tween and a
 * stop time.
 */
using ixdato;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ItemBuffTips : MonoBehaviour
{
	public ItemBuffController itemBuff;
	public Text buffText;
	public GameObject tips;
	public TweenCanvasAlpha tweenalpha;
	public float tipsStopTime;
	private void Awake()
	{
	}
}
