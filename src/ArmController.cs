/*
 * Holds one weapon arm's combat numbers and its idle, aiming and firing flags. InitWeaponInfo
 * loads attack, reload and draw speed from the weapon and config tables and two talent values, and
 * the Add and Replace setters adjust them afterwards, with every attack change recomputing
 * currHitDamage at once. A shot goes through OnShootingPrepared or OnAim, then OnShootGo, which
 * stamps damage, crit and accuracy onto the ShootData, then OnReload, which returns the arm to
 * idle after reloadDuration. OnReday lets callers wait for idle; callbacks queued while the arm is
 * busy run once from OnIdle.
 */
using System;
using System.Collections.Generic;
using quarolio;
using UnityEngine;

public class ArmController : MonoBehaviour
{
	private void Awake()
	{
	}

	// The arm takes the weapon's numbers: its attack, reload time and draw speed, with the player's
	// talents of a steadier aim (type 1) and a faster reload (type 4) and no battle bonus yet; it starts idle.
	public void InitWeaponInfo(int weaponID, quarolio.data.PlayerInfo player)
	{
		WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponID);
		GameConfigDefine config = DBManager.Instance.Tables.GetGameConfigByid(1);
		baseBodyDamage = weapon.attack;
		changeMagazineSpeed = weapon.reload;
		// The weapon's ratio is scaled by the config row with id 1, or by 1 when that row is
		// absent: a ratio of 1.5 with a config speed of 2 gives 3, which is a draw of a third of a
		// second.
		shootingPreparationSpeed = weapon.shootingPreparationRatio * (config != null ? config.ShootingPreparationSpeed : 1f);
		attackPercent = 0f;
		reloadSpeedPercent = TalentModel.Instance.GetTalentValue(4);
		// Accuracy is taken here without the clamp that the accuracy setters apply.
		accuracyRate = TalentModel.Instance.GetTalentValue(1);
		currCritRate = 0f;
		UpdateHitDamage();
		_isIdle = true;
	}

	private float attackPercent;

	private float reloadSpeedPercent;

	/// <summary>
	/// Callbacks from OnReday queued while the arm is busy; OnIdle runs and clears them.
	/// </summary>
	private Action onReadyOnce;

	/// <summary>
	/// Derives currHitDamage from the flat attack and the percent bonus. For example, 100 with 0.2
	/// gives 120, and 33 with 0.15 gives 37.95, rounded to 38. Every attack setter calls this, but
	/// writing the public baseBodyDamage field directly leaves currHitDamage stale.
	/// </summary>
	private void UpdateHitDamage()
	{
		currHitDamage = Mathf.RoundToInt(baseBodyDamage * (1f + attackPercent));
	}

	private void Update()
	{
	}

	public void AddAttackVal(int number)
	{
		baseBodyDamage += number;
		UpdateHitDamage();
	}

	public void ReplaceAttackVal(int number)
	{
		baseBodyDamage = number;
		UpdateHitDamage();
	}

	// A percent is a fraction: 0.2 adds a fifth to the attack.
	public void AddAttackPercent(float percent)
	{
		attackPercent += percent;
		UpdateHitDamage();
	}

	public void ReplaceAttackPercent(float percent)
	{
		attackPercent = percent;
		UpdateHitDamage();
	}

	// A faster reload: 0.5 makes it one and a half times as fast.
	public void AddReloadSpeed(float percent)
	{
		reloadSpeedPercent += percent;
	}

	public void ReplaceReloadSpeed(float number)
	{
		reloadSpeedPercent = number;
	}

	// The seconds between a shot and the next: the weapon's reload, shortened by the bonus.
	public float reloadDuration
	{
		// For example, a reload of 2 seconds with a bonus of 0.5 gives 2 / 1.5, about 1.33
		// seconds.
		get { return changeMagazineSpeed / (1f + reloadSpeedPercent); }
	}

	public bool IsIdle
	{
		get
		{
			return _isIdle;
		}
	}

	public void AddCurrentCrit(float number)
	{
		// Crit is not clamped: a rate of 0 or below never crits, and a rate above 1 crits on every
		// shot.
		currCritRate += number;
	}

	public void ReplaceCurrentCrit(float number)
	{
		currCritRate = number;
	}

	public void AddCurrentAccuracy(float number)
	{
		// The sum is clamped to 0..1, so an arm at 0.9 given 0.3 ends at 1.
		accuracyRate = Mathf.Clamp01(accuracyRate + number);
	}

	public void ReplaceCurrentAccuracy(float number)
	{
		accuracyRate = Mathf.Clamp01(number);
	}

	public void LoadMuzzleEffect(int weaponId)
	{
	}

	public void InitPreDataCrosshairInfo(int eyeCameraFov)
	{
	}

	// The shot is drawn: the arm leaves idle and aims.
	public void OnShootingPrepared(Vector3 startPos, bool playReloadAnim)
	{
		_isIdle = false;
		_isAiming = true;
	}

	public void AutoAim()
	{
	}

	private void PlayReloadAnim()
	{
	}

	private void PlayReloadSound(float reloadDelay = 0.4f, float bulletDelay = 1.5f)
	{
	}

	// The seconds the draw takes at the arm's preparation speed.
	public float prepareAnimDuration()
	{
		// A speed of 2 gives a draw of 0.5 seconds; a zero or negative speed returns 0 and avoids
		// the division.
		return shootingPreparationSpeed > 0f ? 1f / shootingPreparationSpeed : 0f;
	}

	public float GetAnimReadyLen()
	{
		return default(float);
	}

	// The arms fire the shot: the fire animation, the shot's sound and the muzzle flash.
	// The shot carries the arm's damage: a crit (at the arm's crit rate) doubles it.
	public void OnShootGo(ShootData data, AimController aimCtrl)
	{
		_isAiming = false;
		_isFiring = true;
		data.baseDamage = currHitDamage;
		data.hitCrit = currCritRate;
		data.hitAccuracy = accuracyRate;
		// Random.value lies in 0..1, so a rate of 0.25 crits on about a quarter of shots.
		data.isCrit = UnityEngine.Random.value < currCritRate;
		data.hitDamage = data.isCrit ? currHitDamage * 2 : currHitDamage;
		// Each effect is skipped when its object is null, and the damage above is still set.
		if (armView != null)
		{
			armView.Fire();
		}
		if (emissionSound != null)
		{
			emissionSound.Play();
		}
		if (muzzleEffect != null)
		{
			muzzleEffect.SetActive(true);
		}
	}

	// Holds the weapon in the other hand: the arm bones are mirrored for the left hand.
	public void Switch_Hend_Bone(Hand hand)
	{
		curHand = hand;
		Vector3 scale = transform.localScale;
		// Taking the absolute value first makes the sign depend only on the hand. Left always
		// gives negative x and right always gives positive x, so calling this twice for the same
		// hand does not flip the arm back.
		scale.x = Mathf.Abs(scale.x) * (hand == Hand.LeftHand ? -1f : 1f);
		transform.localScale = scale;
	}

	public Hand curHand;

	public void OnBattleReset(AimController ctrl, Shooter.Shoot_Status prevStatus, bool isCancelShoot)
	{
	}

	public void AttachToGun(string prefabName, string prefabAttach)
	{
	}

	public void DisplayGunMagzine(string prefabName, string prefabAttach)
	{
	}

	private void PlayBattleResetSound()
	{
	}

	private void PlayFillBulletsSound(int loopCount, float delay, float interval)
	{
	}

	public void OnWeaponFill(int costBullets, [global::System.Runtime.InteropServices.Optional] Action<int> onFillEnterOnce, [global::System.Runtime.InteropServices.Optional] Action onFillExitOnce)
	{
		_isIdle = false;
		if (onFillEnterOnce != null)
		{
			onFillEnterOnce(costBullets);
		}
		// The wait here is the weapon's raw reload time, with no reload bonus applied. The
		// coroutine is not stored, so OnReload does not cancel it.
		StartCoroutine(_Util.DelayCallback(changeMagazineSpeed, () => OnIdle(onFillExitOnce)));
	}

	// After a shot the arm reloads and is idle again once the reload time is over.
	public void OnReload()
	{
		_isIdle = false;
		_isFiring = false;
		// Stopping the earlier wait leaves one pending return to idle. Otherwise an older, shorter
		// timer could mark the arm idle in the middle of this reload.
		if (playReloadCor != null)
		{
			StopCoroutine(playReloadCor);
		}
		playReloadCor = StartCoroutine(_Util.DelayCallback(reloadDuration, () => OnIdle()));
	}

	public void OnIdle([global::System.Runtime.InteropServices.Optional] Action onIdleOnce)
	{
		_isIdle = true;
		_isAiming = false;
		_isFiring = false;
		// The queue is copied and cleared before it is invoked, so each queued callback runs
		// exactly once. If a callback calls OnReday, it runs at once because the arm is already
		// idle.
		Action ready = onReadyOnce;
		onReadyOnce = null;
		if (ready != null)
		{
			ready();
		}
		if (onIdleOnce != null)
		{
			onIdleOnce();
		}
	}

	public void OnAim()
	{
		_isIdle = false;
		_isAiming = true;
	}

	public void OnRelax()
	{
	}

	public void OnExit()
	{
	}

	public void OnReday(Action onceCallback, [global::System.Runtime.InteropServices.Optional] Action<Animator, string> onFillAfterReady)
	{
		// When the arm is already idle the callback runs immediately and is never queued, so the
		// callback must not be null. When the arm is busy, += chains several waiters into one
		// delegate.
		if (_isIdle)
		{
			onceCallback();
		}
		else
		{
			onReadyOnce += onceCallback;
		}
	}

	public void SetHumanWithGun(ArmView armView)
	{
	}

	public void SwapFocusPrepareGiveupAnim()
	{
	}

	public bool isAiming
	{
		get
		{
			return _isAiming;
		}
	}

	public bool isFiring
	{
		get
		{
			return _isFiring;
		}
	}

	/// <summary>
	/// Set by OnShootingPrepared and OnAim, cleared by OnShootGo and OnIdle.
	/// </summary>
	private bool _isAiming;

	/// <summary>
	/// Set by OnShootGo, cleared by OnReload and OnIdle.
	/// </summary>
	private bool _isFiring;

	public static string GetWeaponSrc(int weaponId)
	{
		return null;
	}

	public static string SHOOTING_PREPARATION_ANIM_NAME
	{
		get
		{
			return null;
		}
	}

	public void SetScopeVisible(bool visible)
	{
	}

	private void PlayDeathEffect(GameObject go)
	{
	}

	public void OnPlayerMove(float ratio)
	{
	}

	public void OnMoveOver()
	{
	}

	[SerializeField]
	private Animation _anim;

	public BaseArmView armView;

	public string crosshairName;

	[SerializeField]
	public bool _hasScope;

	[SerializeField]
	public bool IsFastGun;

	public Vector3 crosshairPosition80;

	public Vector3 crosshairScale80;

	public Vector3 crosshairPosition50;

	public Vector3 crosshairRotation;

	public Vector3 crosshairScale50;

	public float eyeCamFOV;

	public float eyeCamPosZ;

	public float scopeFOVMin;

	public float scopeFOVMax;

	public Vector2 rotateSpeedRatio;

	public float shootIncreaseRate;

	public float bulletSpeed;

	public float shootingDelay;

	public int bulletsInOneShoot;

	public float oneBulletShootDelay;

	public int baseBodyDamage;

	public float changeMagazineSpeed;

	public float fireSpeed;

	public Vector2 recoilOffset;

	public float recoilOffsetTime;

	public float shootingPreparationSpeed;

	public float ZoomInCallDelay;

	public float shootingFocusDelay;

	public float shootingFocusDuration;

	public Transform partsOfGunAttach;

	public SkinnedMeshRenderer glove;

	public bool needReload;

	[SerializeField]
	private float reloadSoundDelay;

	[SerializeField]
	private AudioSource reloadSound;

	public float fillDelay;

	public float fillInterval;

	public bool hasFillOpenSound;

	public bool fillByClip;

	public Transform gunShellOuter;

	public GameObject gunShellObj;

	public AudioSource emissionSound;

	[SerializeField]
	public Transform muzzleEffectPos;

	[SerializeField]
	private GameObject muzzleEffectPrefab;

	private GameObject muzzleEffect;

	[SerializeField]
	private GameObject muzzleBulletEffectPrefab;

	private GameObject muzzleBulletEffect;

	public global::Shooter mShooter;

	/// <summary>
	/// Derived value; change it through the attack setters so it stays in step with its inputs.
	/// </summary>
	[HideInInspector]
	public int currHitDamage;

	[HideInInspector]
	public float currCritRate;

	[HideInInspector]
	public float accuracyRate;

	private Dictionary<string, GameObject> mPartsOfGunDict;

	private bool isShotgunFocus;

	/// <summary>
	/// The pending reload wait, kept so that a new OnReload can stop it.
	/// </summary>
	private Coroutine playReloadCor;

	private bool _isIdle;

	public static bool hasScope;

	public GameObject scopeCam;

	public MeshRenderer scopeScreen;

	public GameObject scopeCrosshair;

	public SpriteRenderer scopeMask;
}
