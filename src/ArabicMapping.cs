// Token: 0x02000137 RID: 311
[global::Il2CppDummyDll.Token(Token = "0x2000137")]
internal class ArabicMapping
{
	// Token: 0x04000AFC RID: 2812
	[global::Il2CppDummyDll.Token(Token = "0x4000AFC")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public int from;

	// Token: 0x04000AFD RID: 2813
	[global::Il2CppDummyDll.Token(Token = "0x4000AFD")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	public int to;
}
