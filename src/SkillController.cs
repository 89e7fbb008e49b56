/*
 * Keeps skill state for one TargetObject. Awake builds the skill queue and the lists for
 * coroutines, effects and sounds. Init then binds the monster, clears queued skills, resets the
 * cooldown and pause timers and marks it ready to attack. OnDestroy stops update checks and
 * attacking before calling DestroyAll.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SkillController : MonoBehaviour
{
    private TargetObject mMonster;
    private Queue<SkillObj> mSkillQueue;
    /// <summary>
    /// Starts true; only OnDestroy turns it off.
    /// </summary>
    private bool mUpdateCheck = true;
    private float mCoolTimeDelta;
    private float mEmploySoldierTimeDelta;
    private float mEmploySoldierTime;
    private const float mEmploySoldierInitTime = 10f;

    private SkillObj mCurSkill;

    private List<Coroutine> mCalls;
    private List<GameObject> mEffects;
    private List<string> mSounds;

    public enum SkillState
    {
        /// <summary>
        /// End takes the implicit value 1.
        /// </summary>
        Start = 0,
        End,
    }

    /// <summary>
    /// The collections exist only from here, so Init must run after Awake or mSkillQueue.Clear
    /// throws.
    /// </summary>
    private void Awake()
    {
        mCalls = new List<Coroutine>();

        mEffects = new List<GameObject>();
        mSounds = new List<string>();

        mSkillQueue = new Queue<SkillObj>();
    }

    private void OnDestroy()
    {
        // Both flags are cleared before DestroyAll, so the controller is already marked inactive
        // while its resources are released.
        mUpdateCheck = false;
        isReadyToAttack = false;
        DestroyAll();
    }

    private bool mIsPause;
    private float mPauseTime;
    private float mPauseDeltaTime;
    public void Init(TargetObject obj)
    {

        // Clearing lets a pooled controller be rebound to a new monster without leftover skills.
        mSkillQueue.Clear();
        mMonster = obj;
        mCoolTimeDelta = 0f;
        isReadyToAttack = false;
        mPauseDeltaTime = 0f;
        mPauseTime = 0f;

        // Whatever happened above, Init always leaves the controller ready to attack.
        isReadyToAttack = true;
    }

    private void ParseSkill()
    {


    }

    public bool UseBeginSkill()
    {


        return false;
    }

    public bool UseEndSkill()
    {

        return false;
    }

    public bool UseExceptAttackSkill()
    {

        return false;
    }

    private bool IsMoveSkill()
    {
        return false;
    }

    public bool IsLaunchSkill()
    {

        return false;
    }

    private void ChangeBulletLife()
    { }

    public bool UseAttackSkill(Vector3 playerPos)
    {

        return true;
    }

    private void OnZombieWalkToAttack()
    {

    }

    public void PauseSkill()
    {


    }

    private void CheckMonsterCollider()
    {
    }

    private bool CheckSceneMonsterCount()
    {
        return false;
    }

    private void Update()
    {


    }

    private void BossEmploySoldier()
    {

    }

    private void PlaySkillAnimation()
    {
    }

    public void SetLifeBarState(SkillObj skill, SkillState skillState)
    {
    }

    public void PlaySkillEffect(string effectName)
    {
    }

    public void PlaySkillSound(string soundName)
    {

    }

    public void EmitBullet()
    {
    }

    private void PlayAttackEffect(string skillEffect, Transform effectAttach, float durtion)
    {

    }

    public void DestroyAll()
    {



    }

    /// <summary>
    /// Set by Init and cleared by OnDestroy.
    /// </summary>
    private bool isReadyToAttack;

    public bool IsInvincible()
    {
        return false;
    }

    public bool IsLaunchingSkill()
    {
        return false;
    }
}
