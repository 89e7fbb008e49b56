// Token: 0x020001B2 RID: 434
[global::Il2CppDummyDll.Token(Token = "0x20001B2")]
public enum EquipType
{
	// Token: 0x04000FE9 RID: 4073
	[global::Il2CppDummyDll.Token(Token = "0x4000FE9")]
	Arm,
	// Token: 0x04000FEA RID: 4074
	[global::Il2CppDummyDll.Token(Token = "0x4000FEA")]
	Weapon,
	// Token: 0x04000FEB RID: 4075
	[global::Il2CppDummyDll.Token(Token = "0x4000FEB")]
	Arrow,
	// Token: 0x04000FEC RID: 4076
	[global::Il2CppDummyDll.Token(Token = "0x4000FEC")]
	Crosshair,
	// Token: 0x04000FED RID: 4077
	[global::Il2CppDummyDll.Token(Token = "0x4000FED")]
	BlankWeapon
}
