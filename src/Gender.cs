// Token: 0x0200025B RID: 603
[global::Il2CppDummyDll.Token(Token = "0x200025B")]
public enum Gender
{
	// Token: 0x040015C7 RID: 5575
	[global::Il2CppDummyDll.Token(Token = "0x40015C7")]
	UNKNOW,
	// Token: 0x040015C8 RID: 5576
	[global::Il2CppDummyDll.Token(Token = "0x40015C8")]
	MALE,
	// Token: 0x040015C9 RID: 5577
	[global::Il2CppDummyDll.Token(Token = "0x40015C9")]
	FEMALE
}
