/*
 * Drives one shootable target. It can show a pulsing under-shield, show hits and remove the target
 * once it is dead. Each frame, Update runs UpdateShield, which shows and tints the UnderShield
 * meshes cached in Awake only while the target sits under a SpawnPoint and the group controller's
 * isPlayZ2Animation flag is set. When a shot arrives, hit either shows the hit at once or, on the
 * killing shot, queues the removal from death and queues the hit display after it. The loop
 * counter i is a field shared by Awake, UpdateShield and the queued death work.
 */
using MLSpace;
using UnityEngine;
using Task;
using ShootGesture;
public class TargetExplodEffect : AnimationPlayer
{
	public enum ObstacleAnimState
	{

		none,
		idle,
		miss,
		congraute,
		low,
		high

	}
	public enum ObstacleAnimType
	{

		Once,
		Loop,
		PingPong

	}
	public AudioSource[] SplashSounds;

	[Tooltip("子弹碰撞特效")]
	public GameObject HitEffect;

	[Tooltip("子弹击中道具壳子")]
	public GameObject BreakEffect;

	[Tooltip("道具被击碎，道具本身的特效")]
	public GameObject DeadEffect;

	public float DefaultExplosionForce = 180f;

	public Rigidbody RootRigibody;

	private bool hasExploded;

	[Tooltip("每个状态隔离盾")]
	public GameObject[] UnderShield;

	[Tooltip("隔离盾材质 半透明着色器")]
	public Material MaterialShield;

	[Tooltip("隔离盾颜色变化时间")]
	public float SpeedOnOff = 0.2f;

	[Tooltip("隔离盾颜色变化偏移")]
	public Vector4 SpeedOffset = new Vector4(0.5f, 0.5f, 0, 0);

	[Tooltip("感应层距离地面的位置")]
	public float EffectZoffset = 0.05f;

	[Tooltip("感应层显示时间")]
	public float ShieldShowTime = 3f;

	public RagdollManagerHum RagdollMgr;

	private Color shieldColor;

	private bool hitHumanField;

	private SkinnedMeshRenderer[] mesh;

	private int i;

	private float shieldA;

	private bool activ;

	private Vector4 offset;

	private bool shieldColorUp = true;

	private float showDeltaTime;

	[Tooltip("靶子弹孔位置下标 必须和View层的比如Bodyright bodyLeft一一对应")]
	public Transform[] TargetMountGroup;


	private AnimatorOverrideController overrideControl;

	private Animator anim;

	private ObstacleAnimType animType;

	private bool animInverse;

	[Tooltip("记录道具重生 true表示从重生，false表示没重生")]
	public bool IsReborn = false;


	public Transform OrientTransform;


	public Transform bodyUp;

	public Transform bodyDown;

	public Transform bodyLeft;

	public Transform bodyRight;

	public Transform head;

	public Transform feet;

	[Tooltip("动画播放一段时间才会出现蜜蜂出来追人")]
	public Transform BeePos;

	private ObstacleAnimState state;

	private bool canMergeAnim;

	private float originAnimSpeed;

	public AudioSource[] HappySounds;

	public AudioSource HitSound;

	public AudioSource DeathSound;

	private bool IsForkTruck;

	private bool IsDead;

	[Tooltip("击中到死亡（销毁）的时间")]
	public float HitDeathTime = 1f;

	public bool IsAttackedByBee;

	private float AnimMergeDuration;

	private float AnimMergeDeltaTime;

	private bool IsAnimMerge;

	private string preTriger;

	[SerializeField]
	private GameObject goKaleidoscope;

	[SerializeField]
	private GameObject handheldObjPoint;

	[SerializeField]
	private GameObject fireworksEffect;

	private const string HIGH_ACTION = "highAction";

	private const string LOW_ACTION = "lowAction";

	private const string CONGRATULATE_ACTION = "congratulateAction";

	private const string MISSING_ACTION = "missAction";

	/// <summary>
	/// Hides the base Awake, so it calls base.Awake itself. It caches one SkinnedMeshRenderer per
	/// UnderShield entry; UpdateShield indexes mesh in step with UnderShield, so the two arrays
	/// must keep the same order and length.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		RagdollMgr = base.GetComponent<RagdollManagerHum>();
		if (!UnderShield.IsNullOrEmpty())
		{
			mesh = new SkinnedMeshRenderer[UnderShield.Length];
			for (i = 0; i < UnderShield.Length; i++)
			{
				mesh[i] = UnderShield[i].GetComponentInChildren<SkinnedMeshRenderer>();
			}
		}
	}

	void Start()
	{
	}

	/// <summary>
	/// Vector3.Angle is unsigned (0 to 180), so the z of the cross product picks the side. For
	/// example, v1 (1,0,0) and v2 (0,-1,0) give angle 90 and cross (0,0,-1); z is below zero, so
	/// the result is 270.
	/// </summary>
	private float angle_360(Vector3 v1, Vector3 v2)
	{
		float f = Vector3.Angle(v1, v2);
		Vector3 c = Vector3.Cross(v1, v2);
		if (c.z < 0)
		{
			f = 360 - f;
		}
		return f;
	}

	//切换角色动画overrideController 主要是初始进来 服装切换之后会重新赋值
	public void SetTargetOverrideAnim(AnimatorOverrideController aoc, int aType)
	{
		overrideControl = aoc;
		GetAnimator();
		if (anim != null)
		{
			anim.runtimeAnimatorController = overrideControl;
		}
		// The int maps onto the enum's order: 0 Once, 1 Loop, 2 PingPong.
		animType = (ObstacleAnimType)aType;
	}

	private Animator GetAnimator()
	{
		if (anim == null)
		{
			anim = GetComponent<Animator>();
		}
		return anim;
	}

	void Update()
	{
		UpdateAnim();
		UpdateShield();
	}

	//感应层颜色控制
	void UpdateShield()
	{
		if (UnderShield.IsNullOrEmpty())
		{
			return;
		}
		if (MaterialShield != null)
		{
			// Only the y of the uv offset swings, by ±0.2 around SpeedOffset. With the defaults it
			// runs from 0.3 to 0.7 over about 31 seconds (2π / 0.2).
			offset = new Vector4(0, Mathf.Sin(SpeedOnOff * Time.time) * 0.2f, 0, 0) + SpeedOffset;

			MaterialShield.SetVector("uvOffset", offset);
			MaterialShield.SetFloat("_OffZ", EffectZoffset);
		}

		// The Unity object converts to bool, so the shield counts as active only when the parent
		// carries a SpawnPoint. The shields are switched on or off again every frame.
		activ = transform.parent != null && transform.parent.GetComponent<SpawnPoint>();
		if (activ && TargetGroupController.instance.isPlayZ2Animation)
		{
			for (i = 0; i < UnderShield.Length; i++)
			{
				UnderShield[i].SetActive(true);
			}

			// The alpha climbs at SpeedOnOff × 0.3 per second up to 0.334 and falls at SpeedOnOff
			// × 0.2 per second down to 0.03. With SpeedOnOff 0.2 that is about 5.1 s up and 7.6 s
			// down, and the first rise starts from 0.
			if (shieldColorUp)
			{
				shieldA += Time.deltaTime * SpeedOnOff * 0.3f;
				if (shieldA >= 0.3f + 0.1f * 0.34f)
				{
					shieldColorUp = false;
				}
			}
			else
			{
				shieldA -= Time.deltaTime * SpeedOnOff * 0.2f;
				if (shieldA <= 0.1f * 0.3f)
				{
					shieldColorUp = true;
				}
			}
			shieldColor.r = 0.1f * 0.88f;
			shieldColor.g = 0.1f * 1.43f;
			shieldColor.b = 0.1f * 1.53f;
			shieldColor.a = shieldA;
			// While hitHuman is active, a fixed half-strong red replaces the pulsing tint. shieldA
			// keeps cycling, so _InvFade still follows it.
			hitHumanField = hitHuman != null && hitHuman.activeSelf;
			if (hitHumanField)
			{
				shieldColor = new Color(1, 0, 0, 0.7f);
			}

			for (i = 0; i < UnderShield.Length; i++)
			{
				// Renderer.material gives each renderer its own material instance, so each shield
				// is tinted on its own. _InvFade runs from 0.1 at alpha 0 to about 0.40 at the
				// 0.334 peak.
				mesh[i].material.SetColor("_TintColor", shieldColor);
				mesh[i].material.SetFloat("_InvFade", Mathf.Lerp(0.1f, 1, shieldA));
			}
		}
		else
		{
			for (i = 0; i < UnderShield.Length; i++)
			{
				UnderShield[i].SetActive(false);
			}
		}
	}

	void UpdateAnim()
	{
	}

	public void CreateForceField()
	{
	}

	public void DestroyForceField()
	{
	}

	protected override float hit(ShootResult sr, ShootData data, int life)
	{
		float competeTime;
		competeTime = 0;
		// A life of 1 or less means this shot finishes the target. The removal is queued first,
		// and then the hit display is queued with competeTime, which is 0.2 from death or 0 for
		// speed-up forks and vehicles.
		if (life <= 1)
		{
			competeTime = death(sr, data);
			//对加速效果的捕捉做特殊处理	
			if (isSpeedUpFork(sr) || isSpeedUpVehicle(sr))
			{
				competeTime = 0f;
			}
			Main.m_Instance.process.AddTaskQueueAfterAction(() =>
			{
				competeTime += SendShootResultToController(sr, data, life);
			}, true, true, competeTime);

		}
		else
		{
			// A non-killing shot shows the hit right away, and its reaction time is returned.
			competeTime = SendShootResultToController(sr, data, life);
		}
		return competeTime;
	}

	protected override float death(ShootResult sr, ShootData data)
	{
		float competeTime;
		// The value 0.2 is returned even when sr is null, and in that case nothing is queued.
		competeTime = 0.2f;
		if (sr != null)
		{
			// The object is captured before queuing so that the later type check still refers to
			// this target.
			GameObject targetGo = this.gameObject;
			Main.m_Instance.process.AddTaskQueueAfterAction(() =>
			{
				{
					// Targets hit as a speed-up stack of either kind are left alive: the queued
					// work returns before IsDead is set or anything is destroyed.
					if (isSpeedUpStack(sr))
					{
						return;
					}
					else if (isSpeedUpStack2(sr))
					{
						return;
					}

					IsDead = true;
					//当道具的动画执行完直接销毁
					if (!UnderShield.IsNullOrEmpty())
					{
						for (i = 0; i < UnderShield.Length; i++)
						{
							// The pooled effects under each shield go back to FXSpawner before the
							// target is destroyed, so they are not destroyed with it.
							FXSpawner.Instance.DespawnAllChildren(UnderShield[i]);

						}

					}


					if (this.gameObject != null)
					{
						// The death effect is looked up by this object's name plus
						// DEAD_FOLLOW_EFFECT, so each target needs a pooled effect named that way.
						// It is placed at the target's position and rotation.
						GameObject DeadEffects = FXSpawner.Instance.SpawnFX((this.gameObject.name + FXSpawner.DEAD_FOLLOW_EFFECT), this.gameObject.transform.position, this.gameObject.transform.rotation);
					}
					Destroy(this.gameObject);

					//防止出现提前销毁
					if (JudgeManager.Instance.target.existsAllTargetType(1 << (int)EnumTargetType.CAN_SPEEDUP, targetGo))
						Destroy(this.gameObject);

				}
			}, true, false, HitDeathTime);
		}
		return competeTime;
	}

	// Shows the hit on this target (its hit effect where the shot landed, its hit sound) and
	// returns how long the reaction lasts.
	private float SendShootResultToController(ShootResult sr, ShootData data, int life)
	{
		if (HitEffect != null && sr != null)
			PlayHitEffect(HitEffect, sr.targetPos);
		if (HitSound != null)
			HitSound.Play();
		return reaction();
	}

	// Whether the shot caught this target as one of the speed-up kinds (its type flags).
	private bool isSpeedUpType(ShootResult sr, EnumTargetType type)
	{
		// The type becomes a one-bit mask; for example, an enum value of 3 gives 1 << 3 = 8. The
		// result is false when there is no result or no hit object.
		return sr != null && sr.targetObject != null
			&& JudgeManager.Instance.target.existsAllTargetType(1 << (int)type, sr.targetObject.gameObject);
	}

	private bool isSpeedUpFork(ShootResult sr)
	{
		return isSpeedUpType(sr, EnumTargetType.SPEEDUP_FORK);
	}

	private bool isSpeedUpVehicle(ShootResult sr)
	{
		return isSpeedUpType(sr, EnumTargetType.SPEEDUP_VEHICLE);
	}

	private bool isSpeedUpStack(ShootResult sr)
	{
		return isSpeedUpType(sr, EnumTargetType.SPEEDUP_STACK);
	}

	private bool isSpeedUpStack2(ShootResult sr)
	{
		return isSpeedUpType(sr, EnumTargetType.SPEEDUP_STACK2);
	}

	void PlayHitEffect(GameObject effect, Vector3 hitPos)
	{
		// The pooled effect is found by the prefab's name, not by the object itself, and it is
		// returned to the pool after 5 seconds.
		GameObject hit = FXSpawner.Instance.SpawnFX(effect.transform.name, hitPos);
		FXSpawner.Instance.Despawn(hit, 5f);
	}

	private void CancelTargetJoint()
	{
	}

	public override float MissAction()
	{
		return 0f;
	}

	public override float CongratulateAction()
	{
		return 0f;
	}

	public override float CongratulateHighAction()
	{
		return 0f;
	}

	public override float CongratulateClapAction()
	{
		return 0f;
	}

	private bool CanPlayCurAni(string stateName)
	{
		return false;
	}

	public void BeeAction()
	{
	}


	public override bool StopAnimation()
	{
		return false;
	}

	public override bool PauseAnimation()
	{
		return false;
	}

	public override bool PauseAnimation(float factor)
	{
		return false;
	}

	public override bool IsAnimPause()
	{
		return false;
	}

	public void OnChangeIdleState(bool isEnterIdle)
	{
	}

	public void PlayFireworksEffects()
	{
	}
}
