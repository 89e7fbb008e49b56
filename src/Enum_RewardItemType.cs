// Token: 0x0200008F RID: 143
[global::Il2CppDummyDll.Token(Token = "0x200008F")]
internal enum Enum_RewardItemType
{
	// Token: 0x0400043B RID: 1083
	[global::Il2CppDummyDll.Token(Token = "0x400043B")]
	none,
	// Token: 0x0400043C RID: 1084
	[global::Il2CppDummyDll.Token(Token = "0x400043C")]
	Time,
	// Token: 0x0400043D RID: 1085
	[global::Il2CppDummyDll.Token(Token = "0x400043D")]
	Bullet,
	// Token: 0x0400043E RID: 1086
	[global::Il2CppDummyDll.Token(Token = "0x400043E")]
	AttackRange,
	// A weapon.
	weapon
}
