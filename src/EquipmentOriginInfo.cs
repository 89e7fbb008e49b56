using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

// Token: 0x0200007D RID: 125
[Token(Token = "0x200007D")]
public class EquipmentOriginInfo : MonoBehaviour
{
	// Token: 0x0600042D RID: 1069
	[Token(Token = "0x600042D")]
	[Address(RVA = "0x18513B0", Offset = "0x18513B0", VA = "0x18513B0")]
	private void Start()
	{
	}

	// Token: 0x0600042E RID: 1070
	[Token(Token = "0x600042E")]
	[Address(RVA = "0x1851584", Offset = "0x1851584", VA = "0x1851584")]
	public void OnInit(int Id)
	{
		// The mate equipment's name, icon and where it comes from, with its fragments collected of
		// the number needed.
		quarolio.MateEquipmentDefine equipment = quarolio.DBManager.Instance.Tables.GetMateEquipmentByID(Id);
		// TryGetValue leaves this at 0 when the player has no entry for Id, so an uncollected
		// equipment shows 0 and an empty slider.
		int collected;
		DataManager.Manager<PlayerManager>().GetCurPlayer().FragmentCollected.TryGetValue(Id, out collected);
		equipmentName.text = equipment.name;
		// The path is taken relative to a Resources folder, and a missing asset loads as null.
		icon.sprite = Resources.Load<Sprite>(equipment.iconName);
		text_cur.text = collected.ToString();
		text_all.text = equipment.maxFragmentCount.ToString();
		// The float cast avoids integer division, which would read 0 until the count is full.
		// Three of 10 gives 0.3, and the slider clamps anything past its range.
		mSlider.value = (float)collected / equipment.maxFragmentCount;
		descriptionText.text = equipment.originDescription;
		// The panel is switched on only after every field is filled.
		gameObject.SetActive(true);
	}

	// Token: 0x0600042F RID: 1071
	[Token(Token = "0x600042F")]
	[Address(RVA = "0x1851990", Offset = "0x1851990", VA = "0x1851990")]
	private void OnClickClose()
	{
	}

	// Token: 0x06000430 RID: 1072
	[Token(Token = "0x6000430")]
	[Address(RVA = "0x1851AB8", Offset = "0x1851AB8", VA = "0x1851AB8")]
	private void OnDestroy()
	{
	}

	// Token: 0x04000389 RID: 905
	[Token(Token = "0x4000389")]
	[SerializeField]
	[FieldOffset(Offset = "0x18")]
	private Text equipmentName;

	// Token: 0x0400038A RID: 906
	[Token(Token = "0x400038A")]
	[SerializeField]
	[FieldOffset(Offset = "0x20")]
	private Text text_cur;

	// Token: 0x0400038B RID: 907
	[Token(Token = "0x400038B")]
	[SerializeField]
	[FieldOffset(Offset = "0x28")]
	private Text text_all;

	// Token: 0x0400038C RID: 908
	[Token(Token = "0x400038C")]
	[SerializeField]
	[FieldOffset(Offset = "0x30")]
	private Image icon;

	// Token: 0x0400038D RID: 909
	[Token(Token = "0x400038D")]
	[SerializeField]
	[FieldOffset(Offset = "0x38")]
	private Button btnClose;

	// Token: 0x0400038E RID: 910
	[Token(Token = "0x400038E")]
	[SerializeField]
	[FieldOffset(Offset = "0x40")]
	private Slider mSlider;

	// Token: 0x0400038F RID: 911
	[Token(Token = "0x400038F")]
	[SerializeField]
	[FieldOffset(Offset = "0x48")]
	private Image lightImg;

	// Token: 0x04000390 RID: 912
	[Token(Token = "0x4000390")]
	[SerializeField]
	[FieldOffset(Offset = "0x50")]
	private Text descriptionText;

	// Token: 0x04000391 RID: 913
	[Token(Token = "0x4000391")]
	[FieldOffset(Offset = "0x58")]
	private SpriteAtlas m_spriteAtlas;
}
