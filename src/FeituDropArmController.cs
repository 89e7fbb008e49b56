/*
 * A shootable target that reacts according to which of its colliders was struck, compared by name.
 * A shot on gunHitCol switches the state machine to the reaction state and makes the main collider
 * a trigger; a shot on either arm collider starts playback on that arm's Animator. IsHitDropPart
 * tells callers whether a collider is one of the four drop parts.
 */
using UnityEngine;

public class FeituDropArmController : AnimationPlayer
{
    public float ExplosionForce = 0.8f;
    public float displayTime = 0f;
    public Collider dropLeftArmCol;
    public Collider dropLeftHandCol;
    public Collider dropRightArmCol;
    public Collider dropRightHandCol;
    public Collider gunHitCol;
    Animator mLeftArmAnim;
    Animator mRightArmAnim;

    public string leftArmPrefab = "dimo/Prefab_gun_JK12_level_r_2";
    public string leftHandPrefab = "dimo/Prefab_gun_JK12_level_r_1";
    public string rightArmPrefab = "dimo/Prefab_gun_JK12_level_l_2";
    public string rightHandPrefab = "dimo/Prefab_gun_JK12_level_l_1";

    new void Awake()
    {
    }

    protected override float hit(ShootResult sr, ShootData data, int life)
    {
        // Matching is by name, so two colliders sharing a name count as the same part.
        if (this.mShootCollider.name == gunHitCol.name)
        {
            mStateMachine.ChangeState(this, reaction());
            mCollider.isTrigger = true;
            return 0;
        }
        else if (this.mShootCollider.name == dropLeftArmCol.name)
        {   
            mLeftArmAnim = dropLeftArmCol.GetComponent<Animator>();
            mLeftArmAnim.StartPlayback();
        }
        else if (this.mShootCollider.name == dropRightArmCol.name)
        {
            mRightArmAnim = dropRightArmCol.GetComponent<Animator>();
            mRightArmAnim.StartPlayback();
        }
        return 0f;
    }

    private void DropPartOfBody(string partsName,Transform partsTran)
    {
       
    }

    public bool IsHitDropPart(Collider col)
    {
        if (col.name == dropLeftArmCol.name || col.name == dropLeftHandCol.name
            || col.name == dropRightArmCol.name || col.name == dropRightHandCol.name)
            return true;
        return false;
    }
}
