// Token: 0x020001D0 RID: 464
[global::Il2CppDummyDll.Token(Token = "0x20001D0")]
public enum CoverCrosshair
{
	// Token: 0x04001129 RID: 4393
	[global::Il2CppDummyDll.Token(Token = "0x4001129")]
	FullyCover,
	// Token: 0x0400112A RID: 4394
	[global::Il2CppDummyDll.Token(Token = "0x400112A")]
	PartlyCover,
	// Token: 0x0400112B RID: 4395
	[global::Il2CppDummyDll.Token(Token = "0x400112B")]
	Near,
	// Token: 0x0400112C RID: 4396
	[global::Il2CppDummyDll.Token(Token = "0x400112C")]
	Far
}
