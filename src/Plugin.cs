/*
 * Defines BaseField subclasses that react to wind through windTakeEffect, plus Zombie, an
 * AnimationPlayer. StadiumPlugin scales the wind on each axis to a value from -1 to 1 and sets
 * that as the external acceleration of every flag cloth. The factory and extended stadium fields
 * ignore wind, and Zombie reports zero durations for its states.
 */
using Google.Protobuf;
using System.Collections.Generic;
using UnityEngine;
using SocketIO;
using UnityEngine.EventSystems;

using Google.Protobuf.Collections;
using UnityEngine.UI;

public class FactoryPlugin : BaseField
{
    [SerializeField]
    private GameObject EnemyRoutesRoot;
    /// <summary>
    /// Only this class can replace the array, but callers receive the same array and lists, so they
    /// can still change what they contain.
    /// </summary>
    public List<GameObject>[] EnemyRoutes { get; private set; }

    public override void Awake()
    {
        // Runs BaseField's Awake first; without this call, whatever BaseField.Awake sets up would
        // be skipped for this field.
        base.Awake();
    }

    /// <summary>
    /// The body runs no code, so wind leaves this field unchanged.
    /// </summary>
    public override void windTakeEffect(Vector3 wind)
    {
    }
}

public class StadiumPlugin : BaseField
{
    public Cloth[] Horizontal_Flag;
    public Cloth[] Vertial_Flag;

    // The flags' acceleration for a wind: each axis mapped on its own.
    Vector3 linearInterpolate(Vector3 wind)
    {
        return new Vector3(Linear(wind.x), Linear(wind.y), Linear(wind.z));
    }

    // A wind value as its linear share of the strongest wind (-1 to 1; stronger winds count as the strongest).
    float Linear(float iv)
    {
        // Clamping comes before dividing, so for example with MAX_WIND 10, an iv of 5 gives 0.5
        // and an iv of -25 gives -1. MAX_WIND must be positive, because at 0 this becomes 0/0 and
        // gives NaN.
        float pv = Mathf.Clamp(iv, -MAX_WIND, MAX_WIND) / MAX_WIND;

        return pv;
    }

    // Both kinds of flags blow with the wind.
    public override void windTakeEffect(Vector3 wind)
    {
        // Computed once and shared by every flag in both arrays; if either array is null, the loop
        // throws a NullReferenceException.
        Vector3 acceleration = linearInterpolate(wind);
        foreach (Cloth flag in Horizontal_Flag)
            flag.externalAcceleration = acceleration;
        foreach (Cloth flag in Vertial_Flag)
            flag.externalAcceleration = acceleration;
    }
}

/// <summary>
/// Another field whose wind override runs no code, so wind does not affect it.
/// </summary>
public class StadiumPluginEx : BaseField
{
    public override void windTakeEffect(Vector3 wind)
    {
    }
}



public class Zombie : AnimationPlayer
{

    [SerializeField]
    Animation ctrlAni = null;

    FactoryPlugin _mField;

    /// <summary>
    /// The getter returns null whatever _mField holds.
    /// </summary>
    FactoryPlugin mField
    {
        get { return null; }
    }

    bool isFirstMove;
    List<GameObject> _route;
    int routeNodeIdx;
    List<GameObject> route
    {
        get { return null; }
    }

    void Awake()
    {
    }

    private void moveToPlayer()
    {
    }

    private void moveComplete()
    {
    }



    void attack()
    {
    }

    static string[] WalkAniNames =
    {

    };

    static string[] HitAniNames =
    {
    };

    static string[] DeathAniNames =
    {
    };

    static string[] AttackAniNames =
    {
    };

    static string IdleAniName = "1.Idle";
    static string WalkAniName = "2.Roar_1";
    static string HitAniName = "5.Damage";
    static string DeathAniName = "8.Die";

    static string[] WalkSounds =
    {
    };

    static string[] AttackSounds =
    {
    };

    static string[] HitSounds =
    {
    };

    static string[] DeathSounds =
    {
    };

    private void playRandomAttack()
    {
    }

    private void playRandomAttackAni()
    {
    }
    private void playRandomWalkSound()
    {
    }
    private void playRandomAttackSound()
    {
    }
    private void playRandomHitSound()
    {
    }
    private void playRandomDeathSound()
    {
    }
    private void playRandomSound(string[] sounds, float vol = 1f)
    {
    }

    private void playWalkSoundLoop()
    {
    }

    void walk()
    {
    }

    private void playIdleAni()
    {
    }

    /// <summary>
    /// Returns false without stopping anything; PauseAnimation below does the same.
    /// </summary>
    public override bool StopAnimation()
    {
        return false;
    }
    public override bool PauseAnimation()
    {
        return false;
    }

    /// <summary>
    /// Reports a duration of 0; reaction, hit and death below also return 0, and hit and death
    /// ignore their shot arguments.
    /// </summary>
    protected override float idle()
    {
        float duration = 0f;
        return duration;
    }

    protected override float reaction()
    {
        float duration = 0f;
        return duration;
    }

    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        float duration = 0f;
        return duration;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        float duration = 0f;
        return duration;
    }

}
