using UnityEngine;
using UnityEngine.UI;

// Token: 0x020001A0 RID: 416
public class DungonBossAwardItemCtrl : MonoBehaviour
{
	// Token: 0x06000D9B RID: 3483 RVA: 0x001A00678 File Offset: 0x001A00678
	public void InitWeaponData(int weaponID, int fragment)
	{
	}

	// Token: 0x06000D9C RID: 3484 RVA: 0x001A00B88 File Offset: 0x001A00B88
	public void InitFragmentData(int equipID, int fragment)
	{
	}

	// Token: 0x06000D9D RID: 3485 RVA: 0x001A00EC4 File Offset: 0x001A00EC4
	public void InitGoldData(int goldCount)
	{
	}

	// Token: 0x06000D9E RID: 3486 RVA: 0x001A01084 File Offset: 0x001A01084
	public void InitPointData(int pointCount)
	{
	}

	// Token: 0x06000D9F RID: 3487 RVA: 0x001A00810 File Offset: 0x001A00810
	private void SetWeaponLevel(Global.WeaponGrade weaponGrade)
	{
	}

	// Token: 0x06000DA0 RID: 3488 RVA: 0x001A00A2C File Offset: 0x001A00A2C
	private void SetWeaponIcon()
	{
	}

	// Token: 0x04000ED8 RID: 3800
	public GameObject goldIcon;

	// Token: 0x04000ED9 RID: 3801
	public GameObject pointIcon;

	// Token: 0x04000EDA RID: 3802
	[SerializeField]
	private Image weaponIcon;

	// Token: 0x04000EDB RID: 3803
	[SerializeField]
	private Image weaponLevel;

	// Token: 0x04000EDC RID: 3804
	[SerializeField]
	private Text weaponName;

	// Token: 0x04000EDD RID: 3805
	[SerializeField]
	private Text fragmentCount;

	// Token: 0x04000EDE RID: 3806
	public GameObject fragmentIcon;

	// Token: 0x04000EDF RID: 3807
	private int mWeaponID;

	// Token: 0x04000EE0 RID: 3808
	public Text otherCount;
}
