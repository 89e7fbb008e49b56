using System;

// Token: 0x0200013B RID: 315
[global::Il2CppDummyDll.Token(Token = "0x200013B")]
public class CSVInfoAttribute : Attribute
{
	// Token: 0x04000B05 RID: 2821
	[global::Il2CppDummyDll.Token(Token = "0x4000B05")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public bool IsExport;

	// Token: 0x04000B06 RID: 2822
	[global::Il2CppDummyDll.Token(Token = "0x4000B06")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public string Description;
}
