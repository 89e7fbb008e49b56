/*
 * Drives a monster's Animator and keeps it in step with its TargetObject's navigation. Awake
 * collects the string parameters of animation events on the Animator's current clips, looks each
 * one up in a legacy Animation component, and stores the clip lengths found; Play later uses these
 * as Animator speed. PlayIdle, PlayMove, PlayAttack and PlayDeath set mCurType and stop or start
 * path movement before playing. Monster must be assigned before these run, because they
 * dereference it. Sound events map clip names to monster sound ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterAnimController : MonoBehaviour
{
    public TargetObject Monster { get; set; }
    [SerializeField] Animator mAnimator;
    /// <summary>
    /// Once a "Walk" clip is found on the animator object's legacy Animation component, the result
    /// is cached and later calls return true without looking again. Until then, every call checks
    /// again.
    /// </summary>
    public bool MHasWalkAnim
    {
        get
        {
            Animation anim = this.mAnimator.GetComponent("Animation") as Animation;
            bool result = !this.mHasWalkAnim && anim != null && anim.GetClip("Walk") != null;
            if (result)
            {
                this.mHasWalkAnim = true;
            }
            return this.mHasWalkAnim;
        }
    }

    private string mCurAnimName;

	[HideInInspector]
    public MonsterAnimController.MonsterAnimType mCurType;

	private const string Anim_name_idle = "Idle";

	private const string Anim_name_walk = "Walk";

	private const string Anim_name_death = "Death";

	private bool mHasWalkAnim;

	private Dictionary<string, float> mClipDuring = new Dictionary<string, float>();

	private GameObject mMoveEffect;

	private GameObject mEffectPrefab;

	private string mMoveSoundName;

	private float mPreSpeed;

    private void Awake()
    {
        // This call comes before the null check, so it receives the animator even when that is
        // null.
        AnimationUtil.DisblePixelLight(this.mAnimator);
        if (this.mAnimator == null)
        {
            return;
        }
        Animation anim = this.mAnimator.GetComponent("Animation") as Animation;
        if (anim == null)
        {
            return;
        }
        this.mClipDuring = new Dictionary<string, float>(anim.GetClipCount());
        List<string> names = new List<string>();
        // The names gathered are the event string parameters, without duplicates, from every clip
        // playing in each layer index the callback is given.
        AnimationUtil.TrimAnimatorClipIfNeed(this.mAnimator, delegate (AnimatorStateInfo info, int idx)
        {
            foreach (AnimatorClipInfo clip in this.mAnimator.GetCurrentAnimatorClipInfo(idx))
            {
                if (clip.clip != null)
                {
                    AnimationUtil.TrimClipAnimationEvt(clip.clip, delegate (AnimationEvent animEvt)
                    {
                        if (!names.Contains(animEvt.stringParameter))
                        {
                            names.Add(animEvt.stringParameter);
                        }
                    });
                }
            }
        });
        anim = (this.mAnimator.GetComponent("Animation") as Animation);
        if (anim == null)
        {
            return;
        }
        this.mClipDuring = new Dictionary<string, float>();
        for (int i = 0; i < names.Count; i++)
        {
            // Names starting with "objevt1" are skipped. The rest are kept only if the legacy
            // Animation has a state with that name.
            if (!names[i].StartsWith("objevt1"))
            {
                AnimationState animationState = anim[names[i]];
                if (animationState != null)
                {
                    this.mClipDuring.Add(names[i], animationState.length);
                }
            }
        }
        // mCurAnimName starts as null, so this first call always passes Play's change check.
        this.Play("Idle", false);
    }

	private void OnDestroy()
	{
		bool flag = this.mMoveEffect != null;
		if (flag)
		{
			Object.Destroy(this.mMoveEffect);
		}
		bool flag2 = this.mEffectPrefab != null;
		if (flag2)
		{
			Object.Destroy(this.mEffectPrefab);
		}
	}

	/// <summary>
	/// Plays only when name differs from the current one or replay is set. If name has no stored
	/// length, each loop pass has a 50% chance to switch to the variant name_i and stop. With three
	/// stored entries, "Attack" becomes "Attack_0", "Attack_1" or "Attack_2", or stays "Attack"
	/// with chance 1/8. Because mCurAnimName then holds the variant, a later call with the plain
	/// name passes the change check again. Speed is the stored length if there is one, otherwise 1.
	/// </summary>
	public void Play(string name, bool replay)
	{
		bool flag = this.mCurAnimName != name || replay;
		if (flag)
		{
			this.mCurAnimName = name;
            float speed = 1f;
            if (!this.mClipDuring.ContainsKey(name))
            {
                for (int i = 0; i < this.mClipDuring.Count; i++)
                {
                    if (Random.Range(0,10f) < 5f)
                    {
                        this.mCurAnimName = name + "_" + i;
                        break;
                    }
                }
            }
            if (this.mClipDuring.ContainsKey(mCurAnimName))
			{
				speed = this.mClipDuring[mCurAnimName];
			}

            mAnimator.speed = speed;
	        this.mAnimator.Play( mCurAnimName, 0);
		}
	}

	public void PlayIdle()
	{
        this.mCurType = MonsterAnimController.MonsterAnimType.Idle;
		this.StopMove();
	}

	public bool PlayMove()
	{
		// Refuses if the monster is dead, already moving or has no walk clip. The return value
		// tells whether walking started.
		bool flag = this.Monster.isDeath || this.mCurType == MonsterAnimController.MonsterAnimType.Move || !this.MHasWalkAnim;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			this.Monster.path.isAnimMove = true;
			this.mCurType = MonsterAnimController.MonsterAnimType.Move;
			AnimationUtil.ClearCrossFade(this.mAnimator);
			this.Play("Walk", false);
			result = true;
		}
		return result;
	}

	public void PlayDeath()
	{
		// Monsters of type 9 are destroyed at once, with no death animation. StopMove ignores them
		// as well.
		bool flag = this.Monster.isMonsterType(9);
		if (flag)
		{
			Object.Destroy(base.gameObject);
		}
		else
		{
            this.Monster.path.isAnimMove = false;
            this.Monster.End();
            this.StopMove();
			this.mCurType = MonsterAnimController.MonsterAnimType.Death;
			AnimationUtil.ClearCrossFade(this.mAnimator);
			this.Play("Death", false);
		}
	}

	public void StopMove()
	{
		bool flag = this.Monster.isMonsterType(9);
		if (!flag)
		{
			// Only monsters on a navmesh are stopped. Velocity is always zeroed, but isStopped is
			// set only while the agent is on the mesh.
			bool flag2 = this.Monster.HasNavMesh();
			if (flag2)
			{
				MonsterAgent agent = this.Monster.navMeshAgent;
                this.Monster.path.isAnimMove = false;
				agent.velocity = Vector3.zero;
				bool isOnNavMesh = agent.isOnNavMesh;
                if (isOnNavMesh)
                {
                    agent.isStopped = true;
                }
            }
		}
	}

	public void PauseAction()
	{
		bool flag = this.mAnimator != null;
		if (flag)
		{
			// Two pauses without a resume in between store 0 here, and ResumeAction then leaves
			// the Animator stopped.
			this.mPreSpeed = this.mAnimator.speed;
			this.mAnimator.speed = 0f;
		}
	}

	public void ResumeAction()
	{
		bool flag = this.mAnimator != null;
		if (flag)
		{
			this.mAnimator.speed = this.mPreSpeed;
		}
	}

    public void PlayAttack(string animName)
    {
        this.mCurType = MonsterAnimController.MonsterAnimType.Attack;
        this.StopMove();
        // replay is true, so an attack restarts even when the same clip is already playing.
        this.Play(animName, true);
    }

	private void SkillAttackEvt()
	{
		this.Monster.AttackBlink();
	}

	private void SkillEffectEvt(string effectName)
	{
		
	}

	private void SkillSoundEvt(string soundName)
	{
		// Skips empty names and monsters that aren't visible; a null Monster passes this check.
		bool flag = string.IsNullOrEmpty(soundName) || (this.Monster != null && !this.Monster.IsVisible());
		if (!flag)
		{
			soundName = soundName.ToLower();
			VELVEREN.Util.DebugEx.Log("Monster SkillSound " + soundName, "");
			// Names are tested in this order by substring, and the first match wins. A
			// "chunyufashe" match plays nothing.
			bool flag2 = soundName.Contains("xzhanshixiaoa");
			if (flag2)
			{
				this.Monster.OnMonsterSound(1);
			}
			else
			{
				bool flag3 = soundName.Contains("xzhanshixiaob");
				if (flag3)
				{
					this.Monster.OnMonsterSound(2);
				}
				else
				{
					bool flag4 = soundName.Contains("chunyufashe");
					if (flag4)
					{
					}
					else
					{
						bool flag5 = soundName.Contains("jiaoyaozhanshixiaoa");
						if (flag5)
						{
							this.Monster.OnMonsterSound(5);
						}
						else
						{
							bool flag6 = soundName.Contains("jiaoyaozhanshixiaob");
							if (flag6)
							{
								this.Monster.OnMonsterSound(6);
							}
						}
					}
				}
			}
		}
	}

	public void PlayAnimSound(string soundName)
	{
		this.SkillSoundEvt(soundName);
	}

	public void PlayMoveEffect(string skillEffect, Transform effectAttach)
	{
		bool flag = System.String.IsNullOrEmpty(skillEffect) || effectAttach == null;
		if (!flag)
		{
			// The loop body ends in break, so it runs at most once. The effect is created on the
			// first call and then reused: it is re-parented to effectAttach's parent and copies
			// its local position, rotation and scale.
			Transform[] child = effectAttach.GetComponentsInChildren<Transform>();
			int i = 0;
			while (i < child.Length)
			{
				bool flag2 = null == this.mMoveEffect;
				if (flag2)
				{
					GameObject prefab = Resources.Load<GameObject>("prefabs/skill_effects/" + skillEffect.ToLower());
					this.mMoveEffect = Object.Instantiate<GameObject>(prefab);
				}
                this.mMoveEffect.transform.parent = effectAttach.parent;
                this.mMoveEffect.transform.localPosition = effectAttach.localPosition;
                this.mMoveEffect.transform.localEulerAngles = effectAttach.localEulerAngles;
                this.mMoveEffect.transform.localScale = effectAttach.localScale;
                break;
			}
		}
	}

	public enum MonsterAnimType
	{
		Idle,
		Move,
		Attack,
		Death,
	}
}
