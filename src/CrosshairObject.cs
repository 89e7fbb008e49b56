/*
 * Drives the on-screen crosshair. Awake caches its Animation and makes this the static Instance,
 * so the latest one is the one reached. Display sets the state and shows the object, and
 * UpdatePosition copies AimController's position into the local position. Animation clips are
 * picked from the current and target Bow_Anim values.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrosshairObject : MonoBehaviour 
{
	// Normal while aiming freely, Lock (yellow) while held on a target.
	public enum CrosshairState
	{
		Normal,
		Lock
	}

	public static CrosshairObject Instance { get; private set; }
	// The crosshair's ring and centre dot images.
	public GameObject crosshair;
	public GameObject dot;
	public CrosshairState state;

	void Awake()
	{
        m_anim = GetComponent<Animation>();
        Instance = this;
	}

	public void Display(CrosshairState state)
	{
		this.state = state;
		gameObject.SetActive(true);
	}

	public void Unlock()
	{
		state = CrosshairState.Normal;
	}

	// Follows the aim on screen.
	public void UpdatePosition()
	{
		if (AimController.Instance != null)
		{
			transform.localPosition = AimController.Instance.position;
		}
	}

    [SerializeField]private Animation m_anim;
    private Bow_Anim mCurStatus = Bow_Anim.PowerAtk;
    public List<SpriteRenderer> list = new List<SpriteRenderer>();

    private Material mCrossHairMat;

	void Start()
	{
	
	}
	
    public void PlayAnim(Bow_Anim toStatus)
    {
        // Clip names join the previous and new state with an underscore, so the first call, from
        // PowerAtk, plays "PowerAtk_" followed by the new state's name.
        string toAnimName = mCurStatus.ToString() + "_" + toStatus.ToString();
        m_anim.Stop();
        m_anim.Play(toAnimName);
        mCurStatus = toStatus;
    }

    public GameObject hitMagnify;
    public void OnChangeShotGun()
    {
        // Loads three prefabs, suffixed 0 to 2, and places each at this object's origin with
        // identity rotation and unit scale, keeping its SpriteRenderer in list.
        for (int i = 0; i < 3; i++)
        {
            GameObject tempGo = AW.Unities.Fileio.LoadResource("Effect/Weapon/Crosshair/CrosshairShotGun/Prefabs/CrosshairObject" + i) as GameObject;
            SpriteRenderer tempSprite = tempGo.GetComponent<SpriteRenderer>();
            tempSprite.material = mCrossHairMat;
            list.Add(tempSprite);
            tempGo.transform.parent = this.transform;
            tempGo.transform.localPosition = Vector3.zero;
            tempGo.transform.localRotation = Quaternion.identity;
            tempGo.transform.localScale = Vector3.one;
        }
    }
    public void PlayAnimWithMachinegun(Bow_Anim toStatus,float speed)
    {
        
        // Unlike PlayAnim, this leaves mCurStatus unchanged, so repeated calls replay the same
        // transition at the given speed.
        string toAnimName = mCurStatus.ToString() + "_" + toStatus.ToString();
        m_anim[toAnimName].speed = speed;
        m_anim.Stop();
        m_anim.Play(toAnimName);
    }

}
