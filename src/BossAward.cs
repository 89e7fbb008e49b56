// Token: 0x020001A7 RID: 423
[global::Il2CppDummyDll.Token(Token = "0x20001A7")]
public class BossAward
{
	// Token: 0x04000F51 RID: 3921
	[global::Il2CppDummyDll.Token(Token = "0x4000F51")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public int weaponFragmentID;

	// Token: 0x04000F52 RID: 3922
	[global::Il2CppDummyDll.Token(Token = "0x4000F52")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	public int weaponFragmentCount;

	// Token: 0x04000F53 RID: 3923
	[global::Il2CppDummyDll.Token(Token = "0x4000F53")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public int equipFragmentID;

	// Token: 0x04000F54 RID: 3924
	[global::Il2CppDummyDll.Token(Token = "0x4000F54")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
	public int equipFragmentCount;

	// Token: 0x04000F55 RID: 3925
	[global::Il2CppDummyDll.Token(Token = "0x4000F55")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	public int talentNum;

	// Token: 0x04000F56 RID: 3926
	[global::Il2CppDummyDll.Token(Token = "0x4000F56")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x24")]
	public int gold;

	// A reward of a currency (1: gold, else talent points) and its amount.
	public int CurrencyType;

	public int Amount;

	// The weapons and equipment a boss gives.
	public System.Collections.Generic.List<ProtoDefine.weaponAward> awardWeapon = new System.Collections.Generic.List<ProtoDefine.weaponAward>();

	public System.Collections.Generic.List<ProtoDefine.equipAward> awardEquip = new System.Collections.Generic.List<ProtoDefine.equipAward>();
}
