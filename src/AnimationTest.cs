/*
 * Lets a tester cycle animation clips with three buttons in the bottom-right corner of the screen.
 * Start fills one name list for this object's Animation and one for the separately assigned bow
 * Animation. OnGUI then cross-fades to the chosen clip over half a second. Each button keeps its
 * own index, so the two rigs can be cycled separately or together.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationTest : MonoBehaviour
{
	private Animation anim;

	public Animation bow_anim;

	private List<string> anim_names = new List<string>();

	private List<string> bowanim_names = new List<string>();

	private int mIndex;

	private int mBowIndex;

	private int mAllIndex;

	private void Start()
	{
		this.mIndex = 0;
		this.anim = base.GetComponent<Animation>();
		this.anim_names.Add("AimingIdle");
		this.anim_names.Add("Die");
		this.anim_names.Add("Relax");
		this.anim_names.Add("Run");
		this.anim_names.Add("Victory");
		this.bowanim_names.Add("Bow_aimingIdle");
		this.bowanim_names.Add("Bow_Relax");
		this.bowanim_names.Add("Bow_Run");
		this.mAllIndex = 0;
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width - 50, Screen.height - 50, 50f, 50f), "Relax"))
		{
			// Steps backwards and wraps around: from index 0 a press jumps to the last clip, index
			// 4 of five.
			if (this.mIndex <= 0)
			{
				this.mIndex = this.anim_names.Count - 1;
			}
			else
			{
				int num = this.mIndex - 1;
				this.mIndex = num;
			}
			this.anim.CrossFade(this.anim_names[this.mIndex], 0.5f);
		}
		if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 50, 50f, 50f), "BowRelax"))
		{
			if (this.mBowIndex <= 0)
			{
				this.mBowIndex = this.bowanim_names.Count - 1;
			}
			else
			{
				int num2 = this.mBowIndex - 1;
				this.mBowIndex = num2;
			}
			this.bow_anim.CrossFade(this.bowanim_names[this.mBowIndex], 0.5f);
		}
		if (GUI.Button(new Rect(Screen.width - 150, Screen.height - 50, 50f, 50f), "ChangeAllRelax"))
		{
			// Flips between 0 and 1, so this button only alternates both rigs between their first
			// two clips.
			if (this.mAllIndex <= 0)
			{
				this.mAllIndex = 1;
			}
			else
			{
				int num3 = this.mAllIndex - 1;
				this.mAllIndex = num3;
			}
			this.anim.CrossFade(this.anim_names[this.mAllIndex], 0.5f);
			this.bow_anim.CrossFade(this.bowanim_names[this.mAllIndex], 0.5f);
		}
	}
}
