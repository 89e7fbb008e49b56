// Token: 0x020001D4 RID: 468
[global::Il2CppDummyDll.Token(Token = "0x20001D4")]
public enum AimParamType
{
	// Token: 0x04001139 RID: 4409
	[global::Il2CppDummyDll.Token(Token = "0x4001139")]
	Linear,
	// Token: 0x0400113A RID: 4410
	[global::Il2CppDummyDll.Token(Token = "0x400113A")]
	InOutCubic
}
