using System;
using UnityEngine;
using UnityEngine.UI;
using quarolio;

// Token: 0x020001A2 RID: 418
public class DungonCellController : MonoBehaviour
{
	// Token: 0x06000DAA RID: 3498 RVA: 0x001A026C8 File Offset: 0x001A026C8
	private void Awake()
	{
		mRectTran = GetComponent<RectTransform>();
		openBtn.onClick.AddListener(OnPressOpenBtn);
	}

	// The map's grid place of the cell (x is the column, the layer the row) and its config row.
	public DungonInfoDefine cellInfo;

	public int col;

	public int row;

	public RectTransform rectTransform
	{
		get { return mRectTran; }
	}

	// Shows the cell of a hidden cell view (see DungonLevelManager.GetCellList).
	public void Init(DungonCellController model)
	{
		InitData(model.GetCell());
		RefreshCell(mCell);
	}

	// Shows a state: the stand and select marks, black while unseen, the kind icon grey once passed.
	public void SetToSourceImage(DungonManager.DungonCellState state)
	{
		standEffect.SetActive(state == DungonManager.DungonCellState.Stand);
		selectEffect.SetActive(state == DungonManager.DungonCellState.Select);
		floorBg_Black.SetActive(state == DungonManager.DungonCellState.Other);
		if (mCell.dungonType == DungonManager.DungonType.Born)
		{
			HideKindIcon();
		}
		else
		{
			ShowKindIconByType(mCell.dungonType, state == DungonManager.DungonCellState.Passed);
		}
	}

	// Token: 0x06000DAB RID: 3499 RVA: 0x001A02A90 File Offset: 0x001A02A90
	public void InitData(DungonCell cell)
	{
		mCell = cell;
		cellInfo = DBManager.Instance.GetConfigById<DungonInfoDefine>(cell.infoID);
		col = (int)cell.pos.x;
		row = (int)cell.pos.z;
	}

	// Token: 0x06000DAC RID: 3500 RVA: 0x001A02C14 File Offset: 0x001A02C14
	public void RefreshCell(DungonCell cell)
	{
		mCell = cell;
		// One grid step is 100, after a 100 margin.
		mRectTran.anchoredPosition = new Vector2(100 + 100 * col, 100 + 100 * row);
		SetToSourceImage(cell.state);
	}

	// Token: 0x06000DAD RID: 3501 RVA: 0x001A030F4 File Offset: 0x001A030F4
	private void ShowKindIconByType(DungonManager.DungonType dType, bool isGray)
	{
		for (int i = 0; i < kindIcons.Length; i++)
		{
			kindIcons[i].gameObject.SetActive(!isGray && i == (int)dType - 1);
			kindIcons_gray[i].gameObject.SetActive(isGray && i == (int)dType - 1);
		}
	}

	// Token: 0x06000DAE RID: 3502 RVA: 0x001A0303C File Offset: 0x001A0303C
	private void HideKindIcon()
	{
		ShowKindIconByType(DungonManager.DungonType.Born, false);
	}

	// Token: 0x06000DAF RID: 3503 RVA: 0x001A032CC File Offset: 0x001A032CC
	public void Resort(int index)
	{
	}

	// Token: 0x06000DB0 RID: 3504 RVA: 0x001A03304 File Offset: 0x001A03304
	private void OnPressOpenBtn()
	{
		// Only a cell open to attack (selected) opens, and not while the map is locked.
		if (DungonManager.Instance.IsMapLocked || mCell.state != DungonManager.DungonCellState.Select)
		{
			return;
		}
		switch (mCell.dungonType)
		{
			case DungonManager.DungonType.Bullet:
				OpenBulletBox();
				break;
			case DungonManager.DungonType.GunFactory:
				EnterGunFactory();
				break;
			default:
				EnterLevel();
				break;
		}
	}

	// Token: 0x06000DB1 RID: 3505 RVA: 0x001A03720 File Offset: 0x001A03720
	private void EnterLevel()
	{
		DungonLevelEnterPanel panel = Instantiate(Resources.Load<DungonLevelEnterPanel>("UI/DungonLevelEnterPanel"), transform.root);
		panel.OnInit(mCell.levelID, mCell.infoID);
	}

	// Token: 0x06000DB2 RID: 3506 RVA: 0x001A0351C File Offset: 0x001A0351C
	private void OpenBulletBox()
	{
		DungonBulletsPanel panel = Instantiate(Resources.Load<DungonBulletsPanel>("UI/DungonBulletsPanel"), transform.root);
		panel.OnInitBySupply(mCell.infoID);
	}

	// Token: 0x06000DB3 RID: 3507 RVA: 0x001A0361C File Offset: 0x001A0361C
	private void EnterGunFactory()
	{
		DungonWeaponPanel panel = Instantiate(Resources.Load<DungonWeaponPanel>("UI/DungonWeaponPanel"), transform.root);
		panel.OnInitData(mCell.infoID);
	}

	// Token: 0x06000DB4 RID: 3508 RVA: 0x001A03D34 File Offset: 0x001A03D34
	public void BrokenCell()
	{
	}

	// Token: 0x06000DB5 RID: 3509 RVA: 0x001A03F8C File Offset: 0x001A03F8C
	public void HideCellInfo()
	{
	}

	// Token: 0x06000DB6 RID: 3510 RVA: 0x001A040EC File Offset: 0x001A040EC
	public void StandFlagMove(Vector3 pos, Action callback)
	{
	}

	// Token: 0x06000DB7 RID: 3511 RVA: 0x001A04248 File Offset: 0x001A04248
	public Vector3 GetStandFlagPos()
	{
		// Gives the zero vector for every cell, whatever the flag's actual placement.
		return default(Vector3);
	}

	// Token: 0x06000DB8 RID: 3512 RVA: 0x001A04290 File Offset: 0x001A04290
	public Vector2 GetCellPos()
	{
		// Gives (0, 0) for every cell, so this value cannot tell cells apart.
		return default(Vector2);
	}

	// Token: 0x06000DB9 RID: 3513 RVA: 0x001A042C0 File Offset: 0x001A042C0
	public DungonCell GetCell()
	{
		return mCell;
	}

	// Token: 0x04000EEF RID: 3823
	public Button openBtn;

	// Token: 0x04000EF0 RID: 3824
	public Image floorBg;

	// Token: 0x04000EF1 RID: 3825
	public GameObject floorBg_Black;

	// Token: 0x04000EF2 RID: 3826
	public GameObject focusEffect;

	// Token: 0x04000EF3 RID: 3827
	public GameObject selectEffect;

	// Token: 0x04000EF4 RID: 3828
	public GameObject standEffect;

	// Token: 0x04000EF5 RID: 3829
	public Image[] kindIcons;

	// Token: 0x04000EF6 RID: 3830
	public Image[] kindIcons_gray;

	// Token: 0x04000EF7 RID: 3831
	public GameObject kindInfoBg;

	// Token: 0x04000EF8 RID: 3832
	public Text kindInfo;

	// Token: 0x04000EF9 RID: 3833
	private string[] kindInfos;

	// Token: 0x04000EFA RID: 3834
	private RectTransform mRectTran;

	// Token: 0x04000EFB RID: 3835
	private DungonCell mCell;

	// Token: 0x04000EFC RID: 3836
	private ixdato.TweenMoveRectTransformOffset mCellMove;

	// Token: 0x04000EFD RID: 3837
	public GameObject chips;

	// Token: 0x04000EFE RID: 3838
	public Material meltMat;

	// Token: 0x04000EFF RID: 3839
	private ixdato.TweenMoveRectTransformOffset mStandMove;

	// Token: 0x04000F00 RID: 3840
	private ixdato.TweenMoveRectTransformOffset mSelectMove;
}
