// Token: 0x02000120 RID: 288
[global::Il2CppDummyDll.Token(Token = "0x2000120")]
public enum EnvMaterials
{
	// Token: 0x040009F6 RID: 2550
	[global::Il2CppDummyDll.Token(Token = "0x40009F6")]
	None,
	// Token: 0x040009F7 RID: 2551
	[global::Il2CppDummyDll.Token(Token = "0x40009F7")]
	grass,
	// Token: 0x040009F8 RID: 2552
	[global::Il2CppDummyDll.Token(Token = "0x40009F8")]
	rock,
	// Token: 0x040009F9 RID: 2553
	[global::Il2CppDummyDll.Token(Token = "0x40009F9")]
	wood,
	// Token: 0x040009FA RID: 2554
	[global::Il2CppDummyDll.Token(Token = "0x40009FA")]
	wood_medium,
	// Token: 0x040009FB RID: 2555
	[global::Il2CppDummyDll.Token(Token = "0x40009FB")]
	wood_big,
	// Token: 0x040009FC RID: 2556
	[global::Il2CppDummyDll.Token(Token = "0x40009FC")]
	metal,
	// Token: 0x040009FD RID: 2557
	[global::Il2CppDummyDll.Token(Token = "0x40009FD")]
	concrete,
	// Token: 0x040009FE RID: 2558
	[global::Il2CppDummyDll.Token(Token = "0x40009FE")]
	sand,
	// Token: 0x040009FF RID: 2559
	[global::Il2CppDummyDll.Token(Token = "0x40009FF")]
	cloth,
	// Token: 0x04000A00 RID: 2560
	[global::Il2CppDummyDll.Token(Token = "0x4000A00")]
	brick,
	// Token: 0x04000A01 RID: 2561
	[global::Il2CppDummyDll.Token(Token = "0x4000A01")]
	miss,
	// Token: 0x04000A02 RID: 2562
	[global::Il2CppDummyDll.Token(Token = "0x4000A02")]
	Zombie_Fire,
	// Materials of the camera's hit effects: the default, the ground, a hit point, heads, eyes, coins.
	Def,
	Ground,
	HitPoint,
	Head,
	PumpkinHead,
	Eye,
	Coin,
	// Token: 0x04000A03 RID: 2563
	[global::Il2CppDummyDll.Token(Token = "0x4000A03")]
	Max
}
