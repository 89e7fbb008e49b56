// Token: 0x02000248 RID: 584
[global::Il2CppDummyDll.Token(Token = "0x2000248")]
public struct FloatRange
{
	// Token: 0x0400154B RID: 5451
	[global::Il2CppDummyDll.Token(Token = "0x400154B")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
	public float Min;

	// Token: 0x0400154C RID: 5452
	[global::Il2CppDummyDll.Token(Token = "0x400154C")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x4")]
	public float Max;
}
