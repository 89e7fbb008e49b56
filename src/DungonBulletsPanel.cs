using System;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x020001A1 RID: 417
public class DungonBulletsPanel : MonoBehaviour
{
	// Token: 0x02000653 RID: 1619
	public enum BulletPanleType
	{
		// Token: 0x04002BC2 RID: 11202
		RewardSupply,
		// Token: 0x04002BC3 RID: 11203
		BattleGetByAD
	}

	// Token: 0x06000DA2 RID: 3490 RVA: 0x001A0124C File Offset: 0x001A0124C
	public void OnInitBySupply(int cellIndex)
	{
		type = BulletPanleType.RewardSupply;
		mCellIndex = cellIndex;
		btnGet.onClick.AddListener(OnClickBtn);
		btnClose.onClick.AddListener(OnClickClose);
	}

	// Token: 0x06000DA3 RID: 3491 RVA: 0x001A013A8 File Offset: 0x001A013A8
	public void OnInitGetByAD(int cellIndex, int weaponId)
	{
	}

	// Token: 0x06000DA4 RID: 3492 RVA: 0x001A01558 File Offset: 0x001A01558
	private void OnClickBtn()
	{
		// A supply cell gives its bullets at once; bullets for a battle come after an ad.
		if (type == BulletPanleType.RewardSupply)
		{
			foreach (ProtoDefine.PlayerItemValue weapon in DataManager.Instance.lorryItemsCheck.Values)
			{
				weapon.count += addCount;
			}
			DataManager.Instance.UpdatePlayerDataTimely();
			int standInfoID = DungonLevelManager.Instance.GetStandIndex();
			DungonManager.Instance.FinishBulletCell(mCellIndex);
			ListenerExtension.Broadcast(LevelChengeEvent.ON_REFRESH_DUNGON_CELL, mCellIndex, standInfoID);
			if (OnComplete != null)
			{
				OnComplete();
			}
			Destroy(gameObject);
			return;
		}
		BtnLoading.SetActive(true);
		GameTools.playCommonAd((success, reward, amount) =>
		{
			BtnLoading.SetActive(false);
			if (success)
			{
				OnAdPalyComplete();
			}
		});
	}

	// Token: 0x06000DA5 RID: 3493 RVA: 0x001A01988 File Offset: 0x001A01988
	private void OnAdPalyComplete()
	{
		DataManager.Instance.lorryItemsCheck[curUseWeapon].count += addCount;
		DataManager.Instance.UpdatePlayerDataTimely();
		if (OnComplete != null)
		{
			OnComplete();
		}
		Destroy(gameObject);
	}

	// Token: 0x06000DA6 RID: 3494 RVA: 0x001A01D00 File Offset: 0x001A01D00
	private void OnClickClose()
	{
		if (OnGiveup != null)
		{
			OnGiveup();
		}
		Destroy(gameObject);
	}

	// Token: 0x04000EE1 RID: 3809
	public Button btnClose;

	// Token: 0x04000EE2 RID: 3810
	public Button btnGet;

	// Token: 0x04000EE3 RID: 3811
	public Text titleText;

	// Token: 0x04000EE4 RID: 3812
	public Image mBtnImg;

	// Token: 0x04000EE5 RID: 3813
	public GameObject BtnLoading;

	// Token: 0x04000EE6 RID: 3814
	public Sprite icon_ad;

	// Token: 0x04000EE7 RID: 3815
	private DungonBulletsPanel.BulletPanleType type;

	// Token: 0x04000EE8 RID: 3816
	private int mCellIndex;

	// Token: 0x04000EE9 RID: 3817
	private int curUseWeapon;

	// Token: 0x04000EEA RID: 3818
	public Action OnComplete;

	// Token: 0x04000EEB RID: 3819
	public Action OnGiveup;

	// Token: 0x04000EEC RID: 3820
	private int addCount = 5;

	// Token: 0x04000EED RID: 3821
	[NonSerialized]
	[HideInInspector]
	public Vector3 endPos;

	// Token: 0x04000EEE RID: 3822
	private Coroutine AdCor;
}
