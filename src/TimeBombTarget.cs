/*
 * A countdown bomb target. A positive time arms it; each frame lowers time, shows the seconds
 * left, and reveals the clock once 8 seconds or less remain. When time runs out the bomb calls its
 * own hit with Shocked, as a killing or final shot does: the chunks appear, the particles play and
 * the object is destroyed one second later. death removes it from SwitchScene's camera targets and
 * disables every AbstractTarget beneath it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using AudioSystem;
using VELVEREN.Data;
using VELVEREN.Sound;


public class TimeBombTarget : AnimationPlayer
{
    public GameObject[] Chunks;
    public GameObject[] HidingObjs;
    public float ExplosionForce = 0.8f;
    public float ChunksRotation;
    public bool DestroyAftertime = false;
    public float time = 0f;
    public GameObject FX;
    public bool AutoDestroy = false;
    public float AutoDestTime;
    public Text TimeText;
    public Image clock;
    public ParticleSystem[] bombPars;

    private AudioSource mAudioSource;

    private bool isStop = false;

    // The countdown starts as soon as the bomb is in the scene with time on it.
    void Start()
    {
        isStop = time > 0;
    }

    /// <summary>
    /// life defaults to 0, so a call that leaves it out, like the one from CheckDestroyTime, always
    /// counts as a final shot.
    /// </summary>
    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        // killed, Shocked (its own time ran out) and a shot that takes its last life blow it up,
        // one second later. Other shots are ignored.
        if (sr == ShootResult.killed || sr == ShootResult.Shocked || life <= 0)
        {
            // Clearing isStop halts the countdown, so the timeout fires only once.
            isStop = false;
            // The bomb blows up: its chunks fly and its particles play before it goes.
            Crushing();
            BombEff();
            Destroy(this.gameObject, 1f);
        }
        return 0f;
    }

    private PlayerProxy _pproxy;

    private PlayerProxy playerProxy
    {
        get
        {
            if (_pproxy == null)
            {
                _pproxy = VELVEREN.Data.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            }
            return _pproxy;
        }
    }

    private MuteType muteType
    {
        get { return (MuteType)playerProxy.MuteType; }
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        // 移除相机目标
        SwitchScene.Instance.OnDestroyTarget(transform);

        AbstractTarget[] targets = GetComponentsInChildren<AbstractTarget>();
        foreach (AbstractTarget target in targets)
            target.enabled = false;
        return 0f;
    }

    private void Crushing()
    {
        for (int j = 0; j < Chunks.Length; j++)
            Chunks[j].gameObject.SetActive(true);
    }

    private void Destroy()
    {
        Destroy(this.gameObject);
    }

    private void BombEff()
    {
        for (int i = 0; i < bombPars.Length; i++)
            bombPars[i].Play();
    }
    // Update is called once per frame
    void Update()
    {
        CheckDestroyTime();   
    }

    void CheckDestroyTime()
    {
        // SetText runs before the timeout check, so the frame that takes time to 0 or below also
        // sets off the blast.
        if (time > 0 && isStop)
        {
            SetText();
        }

        if (time <= 0 && isStop)
        {
            time = 0;
            hit(ShootResult.Shocked, new ShootData());
        }
    }

    void SetText()
    {
        time -= Time.deltaTime;
        // Shows time % 60 truncated to two digits, e.g. 7.6 seconds shows 07 and 75 seconds shows
        // 15.
        TimeText.text = ((int)(time % 60)).ToString("00");

        if (IsDanGer())
        {
            clock.gameObject.SetActive(true);
            TimeText.gameObject.SetActive(true);
        }
    }

    bool IsDanGer()
    {
        return time <= 8f;
    }

    public override bool IsAnimPause()
    {
        return true;
    }

    public override bool PauseAnimation()
    {
        return true;
    }

    public override bool PauseAnimation(float factor)
    {
        return true;
    }

    protected override float reaction()
    {
        return 0f;
    }

    protected override float idle()
    {
        return 0f;
    }
}
