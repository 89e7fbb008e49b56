/*
 * Flies a pooled arrow from its saved pose to the hit targets recorded in a ShootData, then
 * freezes it, shows hit effects and decals, and hides it again. Shoot restores the pose kept by
 * keepTrans and starts coUpdateBezierMove. That coroutine takes targets in hitTiming order from
 * getNextHitTarget, either snaps to a target (zero fly time) or tweens there, and then calls the
 * target's hitArrow and the TargetManager's destroySelf. Fake arrows are registered with
 * InitFakeArrowArray and AddFakeArrow and paired by index with fakeParents; they are the copies
 * left at the hit point. HandlerFakeArrowPos steers them and sets fakeMoveDirection, which later
 * decides hit offsets, decal rotation and the physics push. Disabling the object ends every tween
 * and coroutine of the shot.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Briravik.Framework;
using DG.Tweening;

public partial class ArrowObject : MonoBehaviour {

	// Metro 형식의 경우, rootTransform  기준으로 배치하나, 현재는 메인카메라 기준으로 배치함.
	/* 화살 오브젝트는 3개의 트랜스폼 */
	/* arrowMoveTrans - 움직이는 트랜스폼, 무조건 센터 로컬 포지션으로부터 baseOffset만큼 떨어진화살촉의 포지션이다. */
	/* centerTrans - 컨넥트 JOINT가 있는 화살의 원점 & 화살 절대 트랜스폼 */
	/* headerTrans - 화살촉이 있는 헤더 트랜스폼 */
	float mArrowLength = 0;
	/// <summary>
	/// ResetParent puts the arrow back under this transform.
	/// </summary>
	Transform	mParent;		// cachedTransform of parent
	public Transform	arrowHeader;
	public Transform	arrowHeaderTail;
	public Transform	arrowCenter;
	public Animation	arrowAnim;
	public Rigidbody	arrowRigid;
	public Collider		arrowCollider;
	string				mHitEffectPrefabName;
	
	/// <summary>
	/// HandlerFakeArrowPos stops at the first fake arrow whose final_to is null, so each registered
	/// fake needs one before it is steered.
	/// </summary>
	[HideInInspector] public TargetObject	final_to;
	[HideInInspector] public ShadowProjector shadowTarget;
	[HideInInspector] public Vector3		targetPos;
	ShootData  mShootData;
	/// <summary>
	/// Set by Shoot; CloseFakeArrowRigid calls SetTarget on it, so it must be set before any
	/// rigidbody is closed.
	/// </summary>
	LocalMoveCamera mCam;

	[SerializeField]
	GameObject decalEffect;
	
	[SerializeField]
	GameObject tailEffect;

	[SerializeField]
	GameObject flyEffect;

	/// <summary>
	/// When null, ShowDecal and ShowFakeArrowDecal only switch off the fly effect and create no
	/// decal.
	/// </summary>
	[SerializeField] [Header("Arrow Decal")]	ArrowDecals		arrowDecals;
	
	/// <summary>
	/// Pose snapshot written by keepTrans and applied by restoreTrans; both are local values, so
	/// they hold relative to the current parent.
	/// </summary>
	Vector3 bRotation;
	Vector3 bPos;
	
	// No fakes until AddFakeArrow gives some.
	ArrowObject[] fakeArrows = new ArrowObject[0];
	/// <summary>
	/// Index i here pairs with fakeArrows[i]; loops run over fakeParents.Count, so fakeArrows must
	/// have at least as many entries. AddFakeArrow stores the caller's list itself, not a copy.
	/// </summary>
	List<Transform> fakeParents = new List<Transform>();
	/// <summary>
	/// Last offset from HandlerFakeArrowPos; its z sets how far hit effects and fake arrows are
	/// pushed forward, and the whole vector scales the physics push and turns the decals.
	/// </summary>
	Vector3 fakeMoveDirection;
	
	bool	mIsRotate = false;
	Transform 	_mTrans;	// local transform
	
	/// <summary>
	/// Chooses the longer final wait for NORMAL_BOW and METEO_BOW, and the fly effect root in
	/// OpenFakeArrowRigid.
	/// </summary>
	Global.WeaponType weaponType;
	
	/// <summary>
	/// Caches the transform that OnDisable uses as the DOTween kill target.
	/// </summary>
	void Awake() {
		_mTrans = transform;
	}
	
	void OnDisable(){
		// iTween의 모든 Animation을 종료시켜서 이벤트 핸들러에 of not null 메세지가 발생하지 않도록 한다.
		iTween.Stop();
		// Kills, without completing, the flight tween that coUpdateBezierMove tags with
		// SetTarget(_mTrans); StopAllCoroutines then ends the shot coroutine and DealyDestory, so
		// deactivating the arrow aborts any shot in progress.
		DOTween.Kill(_mTrans,false);
		StopAllCoroutines();
	}
	
	/// <summary>
	/// The header's local z offset, reported on the x axis with y and z zero.
	/// </summary>
	public Vector3 getHeadDiffPosFromCenter {
		get {
			// head transform의 local position return
			return new Vector3(arrowHeader.localPosition.z, 0, 0);
		}
	}

	public Vector3 getHeadTailDiffPosFromCenter {
		get {
			return new Vector3(arrowHeaderTail.localPosition.z, 0, 0);
		}
	}

	public float CurrArrowLength {
		get {
			return mArrowLength;
		}
	}
	
	/// <summary>
	/// Saves the local pose that every later Shoot restores before flying; if this is never called,
	/// restoreTrans puts the arrow at zero position and rotation.
	/// </summary>
	public void keepTrans () {
		this.bRotation = _mTrans.localEulerAngles;
		this.bPos = _mTrans.localPosition;
	}
	
	public void restoreTrans () {
		_mTrans.localEulerAngles = bRotation;
		_mTrans.localPosition = bPos;
	}
	
	void ShowArrowEffect() {
		// tail효과 보이기
		if(tailEffect != null) {
			tailEffect.SetActive(true);
		}
		if(decalEffect != null) {
			decalEffect.SetActive(true);
		}
		
		if(flyEffect != null) {
			flyEffect.SetActive(true);
		}
	}

	/// <summary>
	/// Turns off the tail and decal effects but leaves flyEffect on; ShowDecal is what hides that
	/// one.
	/// </summary>
	public void HideArrowEffect(bool closeRigid = true) {
		// tail효과 숨기기
		if(tailEffect != null) {
			tailEffect.SetActive(false);
		}
		
		if(decalEffect != null) {
			decalEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Also freezes the fake arrows' rigidbodies, which clears the camera target as well.
	/// </summary>
	public void HideFakeArrowEffect() {
		// tail효과 숨기기
		if(tailEffect != null) {
			tailEffect.SetActive(false);
		}
		
		if(decalEffect != null) {
			decalEffect.SetActive(false);
		}

		// 빠른 화살에서는 간혹 달려있는 화살이 Rigidbody가 금방 꺼짐에도 불구하고 움직이는 경우가 생김
		// 강제로 꺼줌
		CloseFakeArrowRigid();
	}
	
	/// <summary>
	/// Miss handling: loads and attaches the hit effect if one is set, then pins every fake arrow
	/// at a point ahead of the header and moves it into the DecalOnly layer.
	/// </summary>
	public void AttachFakeArrow_Miss() {
		if(mHitEffectPrefabName != null){
			// not replace the effect 2014.4.16
			GameObject HitEffect = mManager._resLoader.loadAsset(_path + mHitEffectPrefabName, mHitEffectPrefabName) as GameObject;
			if (HitEffect != null) {
				GameObject instantiatie = GameObject.Instantiate(HitEffect) as GameObject;       
				// add to arrow object and sync with head    기존에 개념이 모호하여 head와 vector3.zero이고 그다음으로 forward였던 내용을 fakeMove로 한다.
				ParticleObject.attachHitEffectDefine(instantiatie.gameObject.transform, arrowHeader, fakeMoveDirection);
			}

			StartCoroutine(LoadingHitEffect(mHitEffectPrefabName));
		}
		
		// The point lies fakeMoveDirection.z times 10 along the header's forward; for z = 0.5 that
		// is 5 units ahead.
		Vector3 fixPoint = arrowHeader.position + arrowHeader.forward * fakeMoveDirection.z * 10.0f;
		targetPos = fixPoint;
		
		// Each fake is placed in world space before being parented, so SetParent keeps that world
		// position.
		for(int i = 0; i < fakeParents.Count; ++i) {
			fakeArrows[i].transform.position = fixPoint;
			fakeArrows[i].transform.localEulerAngles = Vector3.zero;
			fakeArrows[i].transform.SetParent(fakeParents[i]);

			fakeArrows[i].ChangeChildLayer("DecalOnly");
		}

		// Only the second fake is nudged, by 0.1 on the z of its targetPos.
		if(fakeParents.Count > 1) {
			// 동일 위치일 경우 Z-Fighting이 일어날 수 있으니 매번 조금씩 옮김
			Vector3 tempPos = fakeArrows[1].targetPos;
			tempPos.z = tempPos.z - 0.1f;
			fakeArrows[1].targetPos = tempPos;
		}
	}
    
    /// DecalOnly에 대하여
    /// 오브젝트 자체는 Default 레이어에 위치하지만 Conntent (모델,데칼)들은 DecalOnly에 위치한다.
    /// DecalOnly레이어는 GeometryBuffer가 항상 비어있던 DecalOnly에 쓰여진 뒤 CullingMask를 DecalOnly로 주어지지 않는 모든 물체는 Decal에 영향을 받지 않해준다.
    /// 데칼의 렌더 레이어와 일치 시켜줌으로써 DecalOnly 모델들이 데칼에 영향을 받게 된다.
    public void ChangeFakeArrowLayer() {
        // Places fake parents that hold no DecalOnly object along z at 2 * i - 2 (i = 0 gives -2,
        // i = 1 gives 0, i = 2 gives 2), lifting all but the first by 0.1 on y.
        int decalLayer = LayerMask.NameToLayer("DecalOnly");
        // isfind is not reset per parent, so once one parent holds a DecalOnly object, no later
        // parent is moved.
        bool isfind = false;
        for(int i = 0; i < fakeParents.Count; ++i) {
            if (fakeParents[i] == null) continue;

            // The array starts with the parent itself, so childs[0] below is the parent transform.
            Transform[] childs = fakeParents[i].GetComponentsInChildren<Transform>();
            if (childs.Length <= 0) continue;

            // stack restarts at 1.0 for every parent, so the y lift is always 0.1.
            var stack = 1.0f;
            for (int j = 0; j < childs.Length; ++j)
            {
                if (childs[j].gameObject.layer == decalLayer)
                {
                    isfind = true;
                    break;
                }
            }
            if (isfind == false)
            {
                Vector3 pos = new Vector3(0f, 0f, 2f * i - 2f);
                if(i > 0)
                {
                    pos.y = (stack * 0.1f);
                    stack += 0.1f;
                }
                childs[0].localPosition = pos;
            }
        }
    }

    /// <summary>
    /// Hit handling: attaches the hit effect, plays it as a sound only when the fakes moved forward
    /// (z &gt; 0), and sets each fake's targetPos from its own header and center axes before
    /// parenting it there.
    /// </summary>
    public void AttachFakeArrow_HitTarget() {
		// 보여질 이펙트
		if(mHitEffectPrefabName != null){
			GameObject HitEffect = mManager._resLoader.loadAsset(_path + mHitEffectPrefabName, mHitEffectPrefabName) as GameObject;  
			if (HitEffect != null) {
				GameObject instantiatie = GameObject.Instantiate(HitEffect) as GameObject;       
				// add to arrow object and sync with head
				ParticleObject.attachHitEffectDefine(instantiatie.gameObject.transform, arrowHeader, fakeMoveDirection);
			}
		}

		if (fakeMoveDirection != null && fakeMoveDirection.z > 0)
		{
			// 화살 히트시 SoundKey1은 Miss로 만들어 뿐. 적에 맞은 히트이펙트는 mHitEffectPrefabName.
            AudioManager.Instance.Play3dSe(mHitEffectPrefabName, transform);
		}

		for(int i = 0; i < fakeParents.Count; ++i) {
            try
            {
                // Example: fakeMoveDirection (1, 2, 5) puts the target 1 unit along the header's
                // forward, 1 along the center's right and 2 along its up.
                fakeArrows[i].targetPos = fakeArrows[i].arrowHeader.position;
                fakeArrows[i].targetPos += fakeArrows[i].arrowHeader.forward * fakeMoveDirection.z * 0.2f;
                fakeArrows[i].targetPos += fakeArrows[i].arrowCenter.right * fakeMoveDirection.x;
                fakeArrows[i].targetPos += fakeArrows[i].arrowCenter.up * fakeMoveDirection.y;

                // Level Up후 BG타수 유지중일때 발사 오류시 null 에러 발생함 (Sometimes)
                if(fakeArrows[i]== null)
                    continue;
                // A null fakeArrows[i] throws on the lines above first; the catch logs it and
                // moves on to the next fake.
                fakeArrows[i].transform.SetParent(fakeParents[i]);
                fakeArrows[i].transform.position = fakeArrows[i].targetPos;
            }
            catch (NullReferenceException exception)
            {
                LogUtil.LogError("TargetObje.deleagate fakeArrows[i]== null");
                continue;
            }
        }
    }

    /// <summary>
    /// Clones this arrow as a physics-free child. This arrow takes over the clone's decal, tail,
    /// decals and header tail references, the clone's header is reparented under this arrow's
    /// center, and the clone loses its rigidbody, animation and collider.
    /// </summary>
    public void AddSubArrowObject() {
		ArrowObject copyObject = MonoBehaviour.Instantiate(this) as ArrowObject;
		decalEffect = copyObject.decalEffect;
		tailEffect = copyObject.tailEffect;
		arrowDecals = copyObject.arrowDecals;
		arrowHeaderTail = copyObject.arrowHeaderTail;

		copyObject.arrowHeader.localEulerAngles = Vector3.zero;
		copyObject.arrowHeader.SetParent(arrowCenter);
		copyObject.name = "SubArrow";
		copyObject.arrowHeader.name = "SubArrowHeader";
		copyObject.transform.SetParent(transform);

		MonoBehaviour.Destroy(copyObject.arrowRigid);
		MonoBehaviour.Destroy(copyObject.arrowAnim);
		MonoBehaviour.Destroy(copyObject.arrowCollider);
		copyObject.arrowHeader.localEulerAngles = Vector3.zero;
		
		this.arrowHeader.localEulerAngles = Vector3.zero;

		// After this, ShowArrowEffect and HideArrowEffect on this arrow no longer reach any tail
		// or decal object.
		tailEffect = null;
		decalEffect = null;

		if(copyObject.arrowDecals.mMaterial != null) {
			copyObject.arrowCenter.localPosition = copyObject.arrowCenter.localPosition;
		}
	}
	
	/// <summary>
	/// Destroys this arrow's own header object, including anything parented under it.
	/// </summary>
	public void ResetSubArrowObject() {
		Destroy(this.arrowHeader.gameObject);
	}

	/// <summary>
	/// Runs the shared loader for the hit effect prefab; nothing is done with the result here.
	/// </summary>
	IEnumerator LoadingHitEffect(string prefabName) {
		// 리소스 로딩
		yield return ResourceLoad.LoadingAssetEnumerator(_path, prefabName);
		// Nothing to do.
	}

	/// <summary>
	/// Restores the kept pose, stores the data and camera for the coroutine, restarts the animation
	/// from its start, and for ARROW equip attaches the hit effect to the header before flying.
	/// </summary>
	public void Shoot(ShootData data, TargetManager targetMgr, float velocity, LocalMoveCamera local) {
		// 복원하기...
		restoreTrans();
		
		// 시간을 땡겨주기
		mShootData = data;
		mCam = local;
		
		// 애니메이션 실행
		if (arrowAnim != null) {
			arrowAnim.Stop();			// 일단 정지
			arrowAnim.Rewind();			// 처음으로
			
			// 화살 타겟설정시, 화살만 나가는 경우와 화살, 이펙트가 같이 나가는 경우를 구분한다.
			if(data.mEquipType == ShootData.WEAPON_EQUIP_TYPE.ARROW) {
				if(mHitEffectPrefabName != null) {
					// not replace the effect 2014.4.16
					GameObject HitEffect = mManager._resLoader.loadAsset(_path + mHitEffectPrefabName, mHitEffectPrefabName) as GameObject;
					if (HitEffect != null) {
						GameObject instantiatie = GameObject.Instantiate(HitEffect) as GameObject;     
						// add to arrow object and sync with head
						ParticleObject.attachHitEffectDefine(instantiatie.gameObject.transform, arrowHeader);
					}
				}
			}
			
			{
				arrowAnim.Play();
				ShowArrowEffect();
			}
		}

        // Starts whether or not arrowAnim exists; StartCoroutine needs the arrow's object to be
        // active.
        StartCoroutine(coUpdateBezierMove(data, velocity, targetMgr));
	}
	
	/// <summary>
	/// Follows the targets in the order getNextHitTarget gives. Targets of type RECEIVE or
	/// UNDERGROUND only move targetPos and pass to the next index without a frame wait. The first
	/// other target ends the loop after one flight, and a null result is a miss. __dist stays 0
	/// only when no flight was computed, and in that case the arrow is hidden after the loop.
	/// </summary>
	IEnumerator coUpdateBezierMove(ShootData data, float velocity, TargetManager targetMgr) {
		int findIndex=0;
		ShootResult prevResult = getNextHitTarget(findIndex++, data);
		
		bool	bShootEnd = false;
		float __dist = 0;
		while(!bShootEnd) {
			Vector3 fixPoint = arrowCenter.position;
			
			if(prevResult != null && prevResult.targetObject != null) {
				hitted = prevResult.targetObject.mat;
				// 주삼각형을 만든다 (현재 화살의 중심, 타겟의 방향패스를 대입한 화살의 기대 위치 - ex)주먹타겟이 있으면 주먹까지의 각도, 타겟 위치)
				Vector3 arrowPos = arrowCenter.position;
				
				// receive가 데미지를 주면 스킵
				if (prevResult.mHitTargetType == ShootResult.HIT_TARGET_TYPE.TARGET &&
				    (prevResult.targetObject.objectType == GameObjectType.RECEIVE ||
				    prevResult.targetObject.objectType == GameObjectType.UNDERGROUND))
				{
					// 마지막에 타겟 포지션이라 업데이트 해줘야 한다.
					targetPos = prevResult.targetPos;
					// With no next target, the loop ends here and __dist is still 0.
					ShootResult final = getNextHitTarget(findIndex++, data);
                    if (final != null)
                        prevResult = final;
                    else
                    {
                        LogUtil.Log("Bezier Skip");
                        bShootEnd = true;
                    }

                    continue;
				}
				
				// arrowHeader를 localzero에서 z축에서 길이만큼 떨어지게 한다.
				
				// _mTrans == localEuler
				// bezierPos = localEuler - header(localpos(x)/2)
				// localEuler의 로컬 포지션에서 z - 정면으로만 날라가게 한다. x와 y는 0으로~
				// 현재 로직은 z포지션을 조금 띄우는 작업만 해준다.

				// 일단 여기서 길이를 구한다.
				Vector3 bezierPos = _mTrans.localPosition;
				Vector3 startPos = arrowHeader.position;
				
				// Floored at 1 / localScale.x (for example 2 for a scale of 0.5), so a computed
				// flight never leaves __dist at 0.
				__dist = Vector3.Distance(targetPos, prevResult.targetPos);

				{
					float minDist = (1 / _mTrans.localScale.x);
					if (__dist < minDist)
						__dist = minDist;
				}

				System.Collections.Hashtable args = new System.Collections.Hashtable();
				
				float distFromTo = Vector3.Distance(targetPos, prevResult.targetPos);
				// Example: 10 units at DefaultArrowSpeed 20 and velocity 0.5 gives 1 second; a
				// zero distance gives 0 and takes the instant branch.
				float flyTime = (distFromTo / (Global.DefaultArrowSpeed * velocity));
				
				args.Clear();
				args.Add("from", targetPos);
				args.Add("to", prevResult.targetPos);
				args.Add("easeType", iTween.EaseType.linear);
				args.Add("time", flyTime);
				args.Add("onupdate", "updatePath");
				
				// 이동 타임이 0이하일 경우 최대 시간값을 적용한다.
				if (flyTime <= 0.0f) {
					// Instant branch: the arrow is treated as already at the target, the value
					// tween is created and stopped within this frame, and the hit sequence runs on
					// fixed waits.
					targetPos = prevResult.targetPos;
					iTween.ValueTo(this.gameObject, args);
					iTween.Update(this.gameObject);
					iTween.Stop(this.gameObject);
                    yield return null;

                    /* 꺠지는 순서수정 : 델리게이트->폭발딜레이->화살탄성->조각생성->관련 물체 소멸->조각소멸 */
					AttachFakeArrow_HitTarget();
					
					// 폭발(소멸) 딜레이가 있으면 ..;
					// 폭발 딜레이,
					if(prevResult.destroyDelay > 0) {
						yield return new WaitForSeconds(prevResult.destroyDelay);
					}


					// Order: fakes placed at the hit, optional explosion delay, physics push,
					// flight animation, 0.1 s, the target's hitArrow, destroyTime, then
					// destroySelf and hiding the fakes.
					OpenArrowRigid(fakeMoveDirection * velocity);

					// 이거하면 fakeArrow랑 같이 Anim 틀어줌.
					PlayArrowFlight();
					yield return new WaitForSeconds(0.1f);

					// 히트
					prevResult.targetObject.hitArrow(prevResult, data);

					yield return new WaitForSeconds(prevResult.destroyTime);
					targetMgr.destroySelf(prevResult);
					
					// fake를 지운다.
					HideFakeArrow();
					
					// From the destroyDelay wait on, the waits sum to 6.9 + maxBezierMoveTime
					// seconds for the two bows and 4.9 + maxBezierMoveTime for other weapons,
					// provided destroyTime + destroyDelay stays under 4.9 or 2.9 respectively.
					yield return new WaitForSeconds(2.0f + (Global.maxBezierMoveTime - 0.1f));
					
					if(weaponType == Global.WeaponType.NORMAL_BOW || weaponType == Global.WeaponType.METEO_BOW){
						// Anim Fix
						yield return new WaitForSeconds(5.0f - (prevResult.destroyTime + prevResult.destroyDelay + 0.1f));
					}else{
						yield return new WaitForSeconds(3.0f - (prevResult.destroyTime + prevResult.destroyDelay + 0.1f));
					}
					
					arrowHeader.localEulerAngles = Vector3.zero;
					gameObject.SetActive(false);
				} else {
					
					// The tween moves the arrow from the header's start position to the target
					// along HandleUtility.PathMove over flyTime, calling updatePath each step; the
					// coroutine does not wait for it and goes on to the hit at once.
					DOVirtual.Float(0f, 1f, flyTime, v =>
                    {
                        Vector3 pos = HandleUtility.PathMove(startPos, prevResult.targetPos, v);
                        _mTrans.SetPosition(pos, this);
                        updatePath();
                    })
                    .OnComplete(() =>
                    {
                        // Hides the arrow 0.3 s after arrival; the resulting OnDisable also stops
                        // this coroutine if it is still waiting.
                        StartCoroutine(DealyDestory(0.3f));
                    })
                    .SetTarget(_mTrans);

                    if (arrowAnim != null)
                        arrowAnim.Stop();
                    OpenArrowRigid(fakeMoveDirection * velocity);
                    PlayArrowFlight();

                    // 히트 효과 딜레이가 있을 경우 ..;
                    if(prevResult.destroyDelay > 0) {
                    	// Here the target's hitArrow follows only destroyDelay, not the tween's
                    	// arrival.
                    	yield return new WaitForSeconds(prevResult.destroyDelay);
                    }

                    // 히트
                    prevResult.targetObject.hitArrow(prevResult, data);

                    AttachFakeArrow_HitTarget();
                    
                    HideFakeArrow();
                    
                    // 폭발(소멸) 딜레이가 있으면 ..;
                    if(prevResult.destroyTime > 0) {
                    	yield return new WaitForSeconds(prevResult.destroyTime);
                    }		
                    
                    // 타겟의 히트 함수를 부른다.
                    for(int i=0; i<fakeArrows.Length; ++i) {
                    	// Puts each fake back to its kept pose after destroyTime.
                    	fakeArrows[i].restoreTrans();
                    }
                    
                    targetMgr.destroySelf(prevResult);
                    // In this branch the coroutine does not hide the arrow itself; DealyDestory
                    // does that when the tween finishes.
                    yield return new WaitForSeconds(Global.maxBezierMoveTime);
                }
				
				// 멈춰서라~
				bShootEnd = true;
			} else {
				// No target on the shot's line: a miss, the camera goes back.
				if (mCam != null) mCam.OnMiss();
				// A miss returns the camera through OnMiss when one was given.
				bShootEnd = true;
			}
			
			yield return null;
		}

        // 베이징코드
        if (__dist == 0.0f)
            this.gameObject.SetActive(false);
	}
	
	// 화살의 list 정보를 복사해온다.
	ShootResult getNextHitTarget(int index, ShootData data) {
		// Returns, among the first 128 DelayedResult entries that have a target and this hitIndex,
		// the one with the smallest hitTiming, or null when none match.
		const int		MAX_SORT_LEN = 128;
		ShootResult		[] SortedResult = new ShootResult[MAX_SORT_LEN];
		Array.Clear(SortedResult, 0, SortedResult.Length);
		bool bNeedSort = false;		// 한마리만 의뢰했다면 sort할 필요가 없다.
        int len = 0;
		for(int i=0; i<data.DelayedResult.Count; ++i) {
            LogUtil.Log("First DelayedResult : " + data.DelayedResult.Count);
            if (i >= MAX_SORT_LEN) break;

			// Matches keep their original slot i, so the array has gaps that the sort below
			// closes.
			if(data.DelayedResult[i].targetObject != null &&
			   data.DelayedResult[i].hitIndex == index) {
				// 타르겟이 있고, Hit인덱스가 작으면
				SortedResult[i] = data.DelayedResult[i];
				bNeedSort = true;
            }
            len++;
		}
		
		if(!bNeedSort)
			return null;
		
		// sorting으로 작은순으로 정렬해준다.	hitTiming이 없으면 0으로 스킵
		bool isChange = false;
		// A bubble sort over all 128 slots: a null slot before a filled one is swapped, filled
		// slots are ordered by hitTiming, and passes are capped at len, the number of entries
		// scanned.
		int changeLimit = len;
        LogUtil.Log("SortedResult : " + SortedResult.Length);
		do {
			isChange = false;
			for(int i=0; i<MAX_SORT_LEN-1; ++i) {
				// if null skip
				
				if(SortedResult[i] == null && SortedResult[i+1] != null) {
					ShootResult tempResult = SortedResult[i];
					SortedResult[i] = SortedResult[i+1];
					SortedResult[i+1] = tempResult;
					
					isChange = true;
				}
				{
				if(SortedResult[i] != null && SortedResult[i+1] != null &&
				   SortedResult[i].hitTiming > SortedResult[i+1].hitTiming) {
					ShootResult tempResult = SortedResult[i];
					SortedResult[i] = SortedResult[i+1];
					SortedResult[i+1] = tempResult;
					
					isChange = true;
					}
				}
			}
			
			if(--changeLimit <= 0) {
				isChange = false;
			}
			
		} while(isChange);
		
		// With the nulls moved behind the matches, slot 0 holds the first match in hitTiming
		// order.
		return SortedResult[0];
	}
	
	/// <summary>
	/// Plays effects when a real target was hit or the material is not None. Any objType other than
	/// ALLY goes to physics as ENEMY, and an enemy hit also places a decal at the first fake arrow,
	/// so at least one fake must exist.
	/// </summary>
	void tryPhysicalCollision(EnvMaterials hitted, HitObjectType objType, bool hitRealTarget, Vector3 endPos) {
        LogUtil.LogError("C2 physicall in objType : " + objType.ToString() + " : " + hitRealTarget);
		if(hitRealTarget || hitted != EnvMaterials.None) {
			// 타격시 이펙트 온시켜주자.
			ShowArrowEffect();
			
			if(hitRealTarget) {
				// 타격됐을 시 얘들은 타격처리.
				if (objType == HitObjectType.ALLY) {
					PhysicMgr.putPhysics(hitted, HitObjectType.ALLY, endPos);
				} else {
					PhysicMgr.putPhysics(hitted, HitObjectType.ENEMY, endPos);
					// 데칼 효과
					ShowDecal(fakeArrows[0].transform.position, fakeArrows[0].transform.up);
				}
			}
		}
	}
	
	/// <summary>
	/// Releases the rigidbody with a push at its center of mass, hides the trail effects, and
	/// freezes it again 0.1 s later through CloseArrowRigid.
	/// </summary>
	public void OpenArrowRigid(Vector3 forceVec) {
		// Case 1
		arrowRigid.gameObject.SetActive(true);
		arrowRigid.isKinematic = false;
		arrowRigid.detectCollisions = true;
		arrowRigid.AddForceAtPosition(forceVec, arrowRigid.worldCenterOfMass);
		
		// Time.timeScale 0일 경우 Yield null 까지 넘어갈 가능성
		arrowCenter.localPosition = new Vector3(0,0,-1f);

        HideArrowEffect();

		// Invoke runs on scaled time, so with Time.timeScale at 0 this close does not fire.
		Invoke("CloseArrowRigid", 0.1f);
	}
	
	/// <summary>
	/// CancelInvoke drops every pending Invoke on this component, including the one from
	/// OpenArrowRigid, so an early call here keeps the later one from repeating it.
	/// </summary>
	public void CloseArrowRigid() {
        // 화살 충돌 과 이펙트 제거
        CancelInvoke();
        if (arrowRigid != null) {
            arrowRigid.isKinematic = true;
            arrowRigid.detectCollisions = false;
        }
        // This also clears the camera target, through mCam.
        this.CloseFakeArrowRigid();
        HideArrowEffect();
    }
	
	/// <summary>
	/// Only for a non-forward push (z &lt;= 0) is the fly effect moved under the weapon's fly
	/// effect root at the given position and scaled to (3, 4, 2); every fake then gets the push
	/// through OpenArrowRigid.
	/// </summary>
	void OpenFakeArrowRigid(Vector3 forceVec, Vector3 arrowPos) {
		// Case 0
		if (forceVec.z <= 0 && this.flyEffect != null) {
			// 이정도로 두면 다 적용되는 것으로 보임.
			Transform trans = flyEffect.gameObject.transform;
			Transform flyEffectRoot = mManager.getFlyEffectRoot(weaponType);
			trans.SetParent(flyEffectRoot);
			trans.localScale = new Vector3(3.0f, 4.0f, 2.0f);
            trans.position = arrowPos;
        }
		
		foreach(var aObj in this.fakeArrows) {
			aObj.OpenArrowRigid(forceVec);
		}
	}
	
	/// <summary>
	/// Freezes each fake that has a rigidbody and shows its effects, then clears the camera target;
	/// fakes without a rigidbody are skipped.
	/// </summary>
	void CloseFakeArrowRigid() {
		foreach(var aObj in this.fakeArrows) {
			if(aObj.arrowRigid != null)
			{
				aObj.arrowRigid.gameObject.SetActive(true);
				aObj.arrowRigid.isKinematic = true;
				aObj.arrowRigid.detectCollisions = false;
				aObj.ShowArrowEffect();
			}
		}
		mCam.SetTarget(null);
	}

	// The flight animation plays on every fake arrow that is shown.
	void PlayArrowFlight() {
		foreach(var aObj in this.fakeArrows) {
			if(aObj.gameObject.activeSelf && aObj.arrowAnim != null) {
				aObj.arrowAnim.Play();
			}
		}
	}
	
	/// <summary>
	/// The fakes are deactivated before PlayArrowFlight, which plays only active fakes.
	/// </summary>
	void HideFakeArrow() {
		// 숨겨버린다.
		foreach(var aObj in this.fakeArrows) {
			aObj.gameObject.SetActive(false);
        }

        PlayArrowFlight();
	}

	public void ShowFakeArrow() {
		// 나타나게 한다.
		foreach(var aObj in this.fakeArrows) {
			aObj.gameObject.SetActive(true);
		}

		PlayArrowFlight();
	}
	
	public void PlayHitAnimation(ShootData data) {
	}
	
	/// <summary>
	/// Takes a decal object from the pool, styles it from arrowDecals, and places it under
	/// decalRoot at the hit point, facing along the normal with its up against the flight
	/// direction, then turned 180 degrees about that up.
	/// </summary>
	public void ShowDecal(Vector3 hitPos, Vector3 hitNormal) {
		// 데칼 프리팹을 구성해서 넣어준다.
		if(flyEffect != null && flyEffect.activeSelf) {
			flyEffect.SetActive(false);
		}
		
		if(arrowDecals == null)
			return;
		
		var decalObj = mManager._resLoader.createFromPool(ObjectPool.ArrowDecalObj);
        decalObj.name = "ArrowDecalLabel";
        decalObj.SetActive(false);
        decalObj.layer = LayerMask.NameToLayer("GenericCharacterLabel");
		decalObj.transform.localScale = Vector3.one * arrowDecals.hitScale;

		string hitMat = arrowDecals.mMaterial;
		string hitTex = arrowDecals.mTexture;
		
		if(hitMat != null && hitMat.Length > 0) {
            // The material must already be in the loader's cachedObj under _path + name; this
            // lookup reads the cache only.
            Material _hitMat = mManager._resLoader.cachedObj[_path + hitMat] as Material;
            if (_hitMat != null) {
				decalObj.GetComponent<Renderer>().material = _hitMat;
			}
		}
		
		if(hitTex != null && hitTex.Length > 0) {
			// not replace the effect 2014.4.16
			GameObject hitTextureObj = mManager._resLoader.loadAsset(_path + hitTex, hitTex) as GameObject;
			// The texture is taken from the shared material of the loaded prefab's renderer and
			// tinted white.
			decalObj.GetComponent<Renderer>().material.SetTexture("_MainTex", hitTextureObj.GetComponent<Renderer>().sharedMaterial.mainTexture);
			decalObj.GetComponent<Renderer>().material.SetColor("_TintColor", Color.white);
		}
		
		// position update
		decalObj.transform.SetParent(mManager.decalRoot);
		decalObj.transform.position = hitPos;
        decalObj.transform.rotation = Quaternion.LookRotation(hitNormal, -fakeMoveDirection);
        decalObj.transform.rotation *= Quaternion.AngleAxis(180f, decalObj.transform.up);
        decalObj.SetActive(true);
    }
	
	/// <summary>
	/// Creates one decal per fake parent at the same hit point; the extra turn is (i * 180) + 180
	/// degrees, so i = 0 turns 180 and i = 1 turns 360, leaving neighbouring decals facing opposite
	/// ways.
	/// </summary>
	public void ShowFakeArrowDecal(Vector3 hitPos, Vector3 hitNormal) {
		if(flyEffect != null && flyEffect.activeSelf) {
			flyEffect.SetActive(false);
		}

		// 데칼 프리팹을 구성해서 넣어준다.
		if(arrowDecals == null)
			return;
		
		for(int i=0; i<fakeParents.Count; ++i) {
			GameObject decalObj = mManager._resLoader.createFromPool(ObjectPool.ArrowDecalObj);
            decalObj.name = "_ArrowDecalLabel";
            decalObj.SetActive(false);
            decalObj.layer = LayerMask.NameToLayer("GenericCharacterLabel");
            decalObj.transform.localScale = Vector3.one * arrowDecals.hitScale;
			
			string hitMat = arrowDecals.mMaterial;
			string hitTex = arrowDecals.mTexture;
			
			if(hitMat != null && hitMat.Length > 0) {
                Material _hitMat = mManager._resLoader.cachedObj[_path + hitMat] as Material;
                if (_hitMat != null) {
					decalObj.GetComponent<Renderer>().material = _hitMat;
				}
			}
			
			if(hitTex != null && hitTex.Length > 0) {
				// not replace the effect 2014.4.16
				GameObject hitTextureObj = mManager._resLoader.loadAsset(_path + hitTex, hitTex) as GameObject;
				decalObj.GetComponent<Renderer>().material.SetTexture("_MainTex", hitTextureObj.GetComponent<Renderer>().sharedMaterial.mainTexture);
				decalObj.GetComponent<Renderer>().material.SetColor("_TintColor", Color.white);
			}

            // position update
            decalObj.transform.SetParent(mManager.decalRoot);

            decalObj.transform.position = hitPos;
            decalObj.transform.rotation = Quaternion.LookRotation(hitNormal, -fakeMoveDirection);
            decalObj.transform.rotation *= Quaternion.AngleAxis((i * 180f) + 180f, decalObj.transform.up);

            decalObj.SetActive(true);
        }
    }
	
	/// <summary>
	/// NameToLayer gives -1 for a name that is not a defined layer.
	/// </summary>
	public void ChangeChildLayer(string layer_name) {
		ChangeChildLayer(LayerMask.NameToLayer(layer_name));
	}
	
	public void ChangeChildLayer(int layerIndex) {
		// 나 포함 하위 오브젝트까지 레이어 체인지 ..
		gameObject.layer = layerIndex;
		
		// The parameterless GetComponentsInChildren skips inactive children, so their layer stays
		// as it was.
		var rootEls = gameObject.GetComponentsInChildren<Transform>();
		foreach(var el in rootEls) {
			el.gameObject.layer = layerIndex;
		}
	}
	
	// alone function
	public void SetArrowInfo(string hitEffectName, bool rotate) {
		// A null name turns off hit effect loading in Shoot and in both AttachFakeArrow methods.
		mHitEffectPrefabName = hitEffectName;
		this.mIsRotate = rotate;
	}
	
	public void ResetParent() {
		_mTrans.SetParent(mParent);
	}
	
	/// <summary>
	/// A size of 0 or less returns false and keeps the current array; otherwise the old fakes are
	/// dropped for an array of empty slots.
	/// </summary>
	public bool InitFakeArrowArray(int size) {
		if(size <= 0)
			return false;
		
		this.fakeArrows = new ArrowObject[size];
		return true;
	}
	
	/// <summary>
	/// Fills the first empty slot; when all slots are filled, the fake is ignored. fakeParents is
	/// replaced on every call.
	/// </summary>
	public void AddFakeArrow(ArrowObject fake, List<Transform> fakeParents) {
		this.fakeParents = fakeParents;
		
		for(int i=0; i<this.fakeArrows.Length; ++i) {
			if(this.fakeArrows[i] == null) {
				this.fakeArrows[i] = fake;
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Sets fakeMoveDirection to the raw drag offset, then moves each fake's header toward its own
	/// position plus the offset in x and y, with the length capped at maxDistance and z taken from
	/// its final_to.
	/// </summary>
	public void HandlerFakeArrowPos(Vector3 startPos, Vector3 currentPos, float maxDistance) {
		Vector3 direction = currentPos - startPos;
		float magnitude = direction.magnitude;
		this.fakeMoveDirection = direction;
		
		foreach(ArrowObject fa in this.fakeArrows) {
			// fake target이 없는 경우는 fake target을 초기화 안해준 경우이므로 return
			if(fa.final_to == null)
				return;
			
			// The magnitude is measured with z included but applied to the x-y direction; for
			// example, offset (3, 4, 0) with maxDistance 2 becomes (1.2, 1.6, 0).
			if(magnitude > maxDistance)
				magnitude = maxDistance;
			
			direction.z = 0;
			direction = direction.normalized;
			direction *= magnitude;
			
			// The z here is final_to's world z added to the fake's own z.
			Vector3 emergentPos = new Vector3(direction.x, direction.y, fa.final_to.transform.position.z) + fa.transform.position;
			fa.targetPos = emergentPos;
			// targetPos sits 0.2 nearer on z than the header's goal.
			fa.targetPos.z = fa.targetPos.z - 0.2f;

			// iTween.MoveUpdate eases the header one step toward emergentPos per call, so this
			// needs calling every frame.
			iTween.MoveUpdate(fa.arrowHeader.gameObject, emergentPos, Time.deltaTime*2.5f);
		}
	}

	/// <summary>
	/// The deactivation runs OnDisable, which ends every tween and coroutine of the shot.
	/// </summary>
	private IEnumerator DealyDestory(float time) {
		yield return new WaitForSeconds(time);
		gameObject.SetActive(false);
	}
}
