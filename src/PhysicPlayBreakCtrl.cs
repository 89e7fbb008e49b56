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
	// The block breaks at the shot: the pieces fly from where it was struck.
	private void Crushing(ShootResult sr)
	{
		Vector3 pos = sr != null && sr.targetPos != Vector3.zero ? sr.targetPos : transform.position;
		Crushing(pos, (transform.position - pos).normalized);
	}

	// The model gives way to its pieces (the children of partsModel): each gets a free rigidbody
	// pushed from pos along dir by explosionForce plus up to explosionRandom, and goes after
	// displayTime. The effect and the sound play where it broke.
	private void Crushing(Vector3 pos, Vector3 dir)
	{
		if (parts != null)
			return;
		if (model != null)
			model.SetActive(false);
		Transform root = partsModel != null ? partsModel.transform : transform;
		if (partsModel != null)
			partsModel.SetActive(true);
		List<Transform> pieces = new List<Transform>();
		foreach (Transform child in root)
			pieces.Add(child);
		parts = pieces.ToArray();
		mModelRigis = new Rigidbody[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			Rigidbody body = parts[i].GetComponent<Rigidbody>() ?? parts[i].gameObject.AddComponent<Rigidbody>();
			body.isKinematic = false;
			body.useGravity = true;
			body.AddForce(dir * (explosionForce + Random.Range(0f, explosionRandom)));
			mModelRigis[i] = body;
			Destroy(parts[i].gameObject, displayTime);
		}
		PlayEffect(effect, pos);
		if (mAudioSource != null)
			mAudioSource.Play();
		if (elementType == PhysicElementType.Oil)
			OnBoomDestroy(pos, boomRange, boomPower);
	}

    // The shot that takes the block's last life breaks it and scores it; a broken block takes no
    // more shots.
    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        if (parts != null || life > 0)
            return 0;
        Crushing(sr);
        AddScore(GetComponent<TargetObject>());
        return displayTime;
    }

    // Dying without a shot (a crash into a wall) breaks the block where it stands.
    protected override float death(ShootResult sr, ShootData data)
    {
        if (parts != null)
            return 0;
        DeathTarget(transform.position, Vector3.up);
        return displayTime;
    }

    public void DeathTarget(Vector3 pos, Vector3 dir)
    {
        if (parts != null)
            return;
        Crushing(pos, dir);
        AddScore(GetComponent<TargetObject>());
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
		if (prefab == null)
			return;
		GameObject fx = Instantiate(prefab, pos, Quaternion.identity);
		Destroy(fx, displayTime);
	}

	// The targets of the round the block stands in.
	public List<TargetObject> GetRoundTargets()
	{
		TargetObject to = GetComponent<TargetObject>();
		return to != null ? TargetManager.Instance(null).GetRoundTargets(to.Round) : null;
    }

	/// <summary>
	/// Same name and List&lt;int&gt; parameter as the private handler in
	/// PhysicPlayDropBreakHandler; rename both together.
	/// </summary>
	public void OnOpenRigibody(List<int> openRigiList)
	{
		// Only a block whose row is among the opened ones lets its model fall.
		TargetData data = GetComponent<TargetData>();
		if (data == null || openRigiList == null || !openRigiList.Contains(data.targetDataID))
			return;
		foreach (Rigidbody body in (model != null ? model : gameObject).GetComponentsInChildren<Rigidbody>())
		{
			body.isKinematic = false;
			body.useGravity = true;
		}
	}

	// The crushed target is dead and counts as a kill of the battle.
	private void AddScore(TargetObject to)
	{
		if (to != null)
			to.End();
		ShootMediator mediator = GameConfig.Instance.mMediator;
		if (mediator != null)
			mediator.ShootHitCountChange(true);
	}

	// An oil block's blast: every other standing target of its round within powerRange is blown
	// away by power and dies (a breakable one breaks).
	private void OnBoomDestroy(Vector3 boomPos, float powerRange, float power)
	{
		List<TargetObject> targets = GetRoundTargets();
		if (targets == null)
			return;
		foreach (TargetObject t in targets)
		{
			if (t.destroyed || t.gameObject == gameObject || Vector3.Distance(t.transform.position, boomPos) > powerRange)
				continue;
			Vector3 dir = (t.transform.position - boomPos).normalized;
			PhysicPlayBreakCtrl block = t.GetComponent<PhysicPlayBreakCtrl>();
			if (block != null)
				block.DeathTarget(boomPos, dir);
			t.OnTriggered(dir * power);
		}
	}
}
