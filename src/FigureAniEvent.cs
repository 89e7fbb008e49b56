/*
 * A MonoBehaviour with public play methods, including PlaySound for a SoundEnum, beside an
 * Inspector-set CountdownSettlement.
 */
using VELVEREN.Sound;
using UnityEngine;

public class FigureAniEvent : MonoBehaviour
{
	public void PlayAniDollar()
	{
	}

	public void PlayAniDiamond()
	{
	}

	public void PlayAniAll()
	{
	}

	public void PlaySound(SoundEnum sound)
	{
	}

	[SerializeField]
	private CountdownSettlement settle;
}
