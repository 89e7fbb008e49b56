using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Breakable block made of one of the PhysicElementType materials; overrides the hit and death
/// hooks of AnimationPlayer.
/// </summary>
public class PhysicPlayBreakCtrl : AnimationPlayer {
    /// <summary>
    /// Unity saves enum fields by their integer value, so add new materials at the end; reordering
    /// changes what existing scenes select.
    /// </summary>
    public enum PhysicElementType
    {
        Brick,
        Wood,
        Ice,
        Oil,
        Balloon,
    }

    [Tooltip("エフェクトの種類")]
    public PhysicElementType elementType = PhysicElementType.Brick;
    [Tooltip("破片にかかる力")]
    public float explosionForce = 500;
    [Tooltip("still using for oil")]
    public float explosionRandom = 100;
    [Tooltip("破片消える時間")]
    public float displayTime = 3;
    public GameObject effect;
    public AudioSource mAudioSource;

    [Tooltip("入り口ない場合に、表示するモデル")]
    public GameObject model;
    [Tooltip("当たったら、破片に変わるモデル")]
    public GameObject partsModel;
    /// <summary>
    /// Private and not serialized, so these stay null until code assigns them.
    /// </summary>
    private Transform[] parts;
    private Rigidbody[] mModelRigis; 

    [Tooltip("データで設定しない場合は、ここの値が使います")]
    public float boomPower = 100;
    [Tooltip("データで設定しない場合は、ここの値が使います")]
    public float boomRange = 5;
	[Tooltip("四角居られたときの落下速度")]
	public float poundSpeed;
    [Tooltip("落ちたら表示切る高さ")]
    public float fallOffHeight;
    [Tooltip("地面置いてもできる")]
    public bool isGroundBreak;

    [Tooltip("反射可能")]
    public bool isInsulator;

    [Tooltip("転がる音を流す時間")]
    public float rollSoundTime = 0.5f;

    private float mBoomPowerRate;
    private bool isSelfBoom;

	private void Awake()
	{
	}
	private void OnDestroy()
	{
	}
	private void Start()
	{
    }
	private void Crushing(ShootResult sr)
	{
	}

	private void Crushing(Vector3 pos, Vector3 dir)
	{
	}

    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        return 0;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        return 0;
    }

    public void DeathTarget(Vector3 pos, Vector3 dir)
    {

    }

	private Vector3 GetModelRigiPos()
	{
		return new Vector3();
    }

	private void DeathEffect()
	{
	}
	private void PlayEffect(GameObject prefab, Vector3 pos)
	{
	}

	public List<TargetObject> GetRoundTargets()
	{
        return null;
    }

	/// <summary>
	/// Same name and List&lt;int&gt; parameter as the private handler in
	/// PhysicPlayDropBreakHandler; rename both together.
	/// </summary>
	public void OnOpenRigibody(List<int> openRigiList)
	{
	}
	private void AddScore(TargetObject to)
	{
	}

	private void OnBoomDestroy(Vector3 boomPos, float powerRange, float power)
	{
	}
}
