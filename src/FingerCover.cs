using UnityEngine;

// Token: 0x020001D1 RID: 465
[global::Il2CppDummyDll.Token(Token = "0x20001D1")]
public struct FingerCover
{
	// Token: 0x0400112D RID: 4397
	[global::Il2CppDummyDll.Token(Token = "0x400112D")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
	public CoverCrosshair cover;

	// Token: 0x0400112E RID: 4398
	[global::Il2CppDummyDll.Token(Token = "0x400112E")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x4")]
	public float distance;

	// Token: 0x0400112F RID: 4399
	[global::Il2CppDummyDll.Token(Token = "0x400112F")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x8")]
	public Vector2 expect_rotate;
}
