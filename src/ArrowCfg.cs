// Token: 0x0200024A RID: 586
[global::Il2CppDummyDll.Token(Token = "0x200024A")]
public class ArrowCfg
{
	// Token: 0x04001550 RID: 5456
	[global::Il2CppDummyDll.Token(Token = "0x4001550")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public int ID;

	// Token: 0x04001551 RID: 5457
	[global::Il2CppDummyDll.Token(Token = "0x4001551")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public string ResourceName;

	// Token: 0x04001552 RID: 5458
	[global::Il2CppDummyDll.Token(Token = "0x4001552")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	public string SkinName;

	// Token: 0x04001553 RID: 5459
	[global::Il2CppDummyDll.Token(Token = "0x4001553")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x28")]
	public string HeadNodeName;

	// Token: 0x04001554 RID: 5460
	[global::Il2CppDummyDll.Token(Token = "0x4001554")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x30")]
	public string HeadTailName;

	// Token: 0x04001555 RID: 5461
	[global::Il2CppDummyDll.Token(Token = "0x4001555")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x38")]
	public string CenterNodeName;
}
