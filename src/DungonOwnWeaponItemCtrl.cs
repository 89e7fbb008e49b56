/*
 * Shows one lorry weapon in the dungeon with its icon, grade sprite and bullet count, and refills
 * its bullets on press. InitData stores the weapon id that ResetBullets and OnPressBtn read, so it
 * must run first. A press locks the map through DungonManager. The refill then happens at once or
 * after a rewarded ad, and OnAdPlayComplete sets the count to 10, sends DungenFeiLi, saves and
 * unlocks the map. The id's thousands prefix, 701 or 702, picks which bullet icon shows and which
 * refill path runs.
 */
using System.Collections;
using System.Collections.Generic;
using quarolio;
using ProtoDefine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class DungonOwnWeaponItemCtrl : MonoBehaviour
{
	public GameObject BtnLoading;
	public Button bgBtn;
    public GameObject adSprite;

	public GameObject bulletSniper;
	public GameObject bulletShootgun;

    [SerializeField]
    private Image weaponIcon;

    [SerializeField]
    private Image weaponLevel;

    [SerializeField]
    private Text weaponName;

    [SerializeField]
	private Text bulletCount;

    [HideInInspector]
    public Vector3 endPos; //移动路径的终点

    public System.Action OnComplete;
	public System.Action OnGiveup;

    private int mWeaponID = 0;

	private Coroutine AdCor;

    private void Awake()
    {
    }

    public void InitData(int weaponID)
    {
        mWeaponID = weaponID;

        weaponIcon.sprite = GameTools.GetAtlasSpriteIcon(GameTools.GetWeaponDefine(weaponID));

        // Every item starts at grade C.
        SetWeaponLevel(Global.WeaponGrade.C);
    }

    void SetWeaponLevel(Global.WeaponGrade weaponGrade)
    {
        weaponLevel.sprite = GameTools.GetWeaponGradeSprite(weaponGrade);
    }

    void SetWeaponIcon()
    {
        weaponName.text = GameTools.GetWeaponDefine(mWeaponID).name;
        weaponIcon.sprite = GameTools.GetAtlasSpriteIcon(GameTools.GetWeaponDefine(mWeaponID));
    }

    public void ResetBullets()
    {
        if (DataManager.Instance.IsLorryWeapon(mWeaponID))
        {
            // Base ids other than 68001 read the count from lorryItemsCheck, while the 68001
            // family (for example 68005) reads GetItemWeaponInfo. An empty or zero count shows the
            // weapon name with no count.
            if ((mWeaponID / 100) * 100 + 1 != 68001)
            {
                PlayerItemValue v = DataManager.Instance.lorryItemsCheck[mWeaponID];

                if (v == null || v.count == 0)
                {
                    SetWeaponIcon();
                    bulletCount.text = "";
                    return;
                }

                // For a 701 or 702 id exactly one bullet icon is on; for any other prefix both are
                // off.
                bulletSniper.SetActive((mWeaponID / 1000) == 701);
                bulletShootgun.SetActive((mWeaponID / 1000) == 702);
                bulletCount.text = v.count.ToString();
                return;
            }
            else
            {
                var itemInfo = DataManager.Instance.GetItemWeaponInfo(mWeaponID);
                if (itemInfo == null)
                {
                    SetWeaponIcon();
                    bulletCount.text = string.Empty;
                    return;
                }
                bulletSniper.SetActive((mWeaponID / 1000) == 701);
                bulletShootgun.SetActive((mWeaponID / 1000) == 702);
                bulletCount.text = itemInfo.count.ToString();
                return;
            }

        }
    }

	/// <summary>
	/// Locks the map first. At count 9 (total - 1) a 701 weapon refills to the max lorry count and
	/// unlocks at once. A 702 weapon at 9 goes through OnAdPlayComplete. Any other count shows an
	/// ad. For other prefixes the method unlocks the map and returns.
	/// </summary>
	private void OnPressBtn()
	{
        DungonManager.Instance.lockMap(true);
		int total = 10;
		if (mWeaponID / 1000 == 701)
		{
			// The lorryItemsCheck entry must exist for this id.
			int count = DataManager.Instance.lorryItemsCheck[mWeaponID].count;

			if (count == total - 1)
			{
				DataManager.Instance.lorryItemsCheck[mWeaponID].count = DataManager.Instance.GetMaxWeaponCountsInLorry();

				DEventSys.Instance.SendEvent ("DungenFeiLi");

				DungonManager.Instance.lockMap(false);
			}
			else
			{
				// Stopping an earlier AdHide coroutine means its callback, with that refill and
				// unlock, never runs.
				if(AdCor!=null)
				{
					StopCoroutine(AdCor);
				}
				adSprite.SetActive(true);

				GameTools.playCommonAd((success, lbl, amount) =>
				{
					if (success)
					{
						OnAdPlayComplete();
					}
					else
					{
						// A failed ad hides the ad sprite and unlocks the map with no refill.
						adSprite.SetActive(false);
						DungonManager.Instance.lockMap(false);
					}
				});
			}
			return;
		}  
		if (mWeaponID / 1000 == 702)
		{ 
			int count = DataManager.Instance.lorryItemsCheck[mWeaponID].count;
			if (count == total - 1)
			{
				// The map unlocks here at once, before OnAdPlayComplete's callback refills the
				// count and unlocks again.
				OnAdPlayComplete();
				DungonManager.Instance.lockMap(false);
			}
			else
			{
				if(AdCor!=null)
				{
					StopCoroutine(AdCor);
				}
				adSprite.SetActive(true);

				GameTools.playCommonAd((success, lbl, amount) =>
				{
					if (success)
					{
						OnAdPlayComplete();
					}
					else
					{
						adSprite.SetActive(false);
						DungonManager.Instance.lockMap(false);
					}
				});
			}
			return;
		}
		DungonManager.Instance.lockMap(false);
	}

	IEnumerator HandleNumericalGrowth(float curValue, float targetValue)
	{
		//传送前 不显示
		yield break;
	}

	//找到自己的现在的位置
	public Vector3 GetLocalPosition()
	{
		return transform.localPosition;
	}

	private void OnAdPlayComplete()
	{
        // AdHide is given 3f and this callback. The count is set to 10 here, not to
        // GetMaxWeaponCountsInLorry as in the direct 701 path. Disabling the component and making
        // bgBtn interactable end the loading state.
        AdCor = StartCoroutine(AdHide(3f, () => {
            adSprite.SetActive(false);

            GameCenter.fcAnalysisMang.sendEvent("AdClose", kv => kv.set("scene_id", "29"));
            int total = 10;
            DataManager.Instance.lorryItemsCheck[mWeaponID].count = total;
            DEventSys.Instance.SendEvent("DungenFeiLi");
            BtnLoading.SetActive(false);
            this.enabled = false;
            adSprite.SetActive(false);
            bgBtn.interactable = true;
            DataManager.Instance.UpdatePlayerDataTimely();
            DungonManager.Instance.lockMap(false);
        }));
    }
}
