/*
 * Starts a skill bullet's flight. FlyBullet records the damage on the shared SkillBulletObj and
 * detaches the bullet from its parent. It then switches off every state object except the one
 * named "idle", schedules the fly sound a moment later and finally raises the update flag.
 * BulletObj must be assigned before FlyBullet runs.
 */
using UnityEngine;
using AW;
using VELVEREN.Util;
using System.Collections.Generic;
using Shop;
using FX;

public class SkillBulletController : AnimationPlayer
{
    public SkillBulletObj BulletObj { get; set; }

    private bool mBulletUpdate;

    public GameObject[] bulletStats;
    public GameObject partsOuterRoot;
    public GameObject partsInnerRoot;

    public AudioSource[] splashSounds;
    public AudioSource hitSounds;
    public AudioSource flySounds;

    private Dictionary<Transform, Vector3> mOrigPositions;
    private Dictionary<Transform, Quaternion> mOrigRotations;

    public float defaultExplosionForce;
    private bool mHasExploded;

    private Transform mTargetTrans;
    private Bezier mBezier;
    private Vector3 mStartPos;
    private Vector3 mMidPos;
    private float t;
    private float start_time;
    private bool mIsAutoDestroy;

    void Awake()
    {

    }

    /// <summary>
    /// Writing the damage here means SkillBulletObj.AttackPlayer later reports this value; a null
    /// BulletObj throws at this first line, before any other setup.
    /// </summary>
    public void FlyBullet(int damage)
    {
        BulletObj.bulletDamage = damage;

        Transform bullet = transform;
        // Clearing the parent keeps the world position but stops the bullet following whatever
        // spawned it.
        bullet.parent = null;

        if (bulletStats != null)
        {
            foreach (GameObject go in bulletStats)
            {
                if (go.name != "idle")
                {
                    // Renderers are disabled as well as the object, so simply reactivating a state
                    // later still leaves its meshes hidden.
                    foreach (MeshRenderer renderer in go.GetComponentsInChildren<MeshRenderer>())
                        renderer.enabled = false;
                    go.SetActive (false);
                }
            }
        }

        // Invoke looks the method up by its string name, so renaming PlayFlySound silently stops
        // the sound; the 0.01 second delay plays it after this call returns.
        Invoke ("PlayFlySound", 0.01f);

        // Set last, after the states are hidden and the sound is scheduled.
        mBulletUpdate = true;
    }

    void PlayFlySound()
    {
        // An unassigned flySounds just means a silent flight.
        if (flySounds != null)
            flySounds.Play();
    }

    protected override float hit(ShootResult sr, ShootData data, int life)
    {
        return 0;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        return 0;
    }

    private float Dead(int round, int gunDamage, int baseDamage)
    {
        return 0;
    }

    public static void HiddenBulletEffect(string soundName, string effectName, string attachName, Transform targetTrans)
    {

    }

    private void PlayHitEffect(string skillEffect, Transform effectAttach)
    {
    }

    private void Explode(Vector3? forceVector = default(Vector3?))
    {
    }

    public bool IsDefenceBullet()
    {
        return false;
    }
}
