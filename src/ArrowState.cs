// Token: 0x020000FD RID: 253
[global::Il2CppDummyDll.Token(Token = "0x20000FD")]
public enum ArrowState
{
	// Token: 0x0400092F RID: 2351
	[global::Il2CppDummyDll.Token(Token = "0x400092F")]
	fly,
	// Token: 0x04000930 RID: 2352
	[global::Il2CppDummyDll.Token(Token = "0x4000930")]
	hit
}
