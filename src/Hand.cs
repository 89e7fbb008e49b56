// Token: 0x020001BD RID: 445
[global::Il2CppDummyDll.Token(Token = "0x20001BD")]
public enum Hand
{
	// Token: 0x04001013 RID: 4115
	[global::Il2CppDummyDll.Token(Token = "0x4001013")]
	LeftHand,
	// Token: 0x04001014 RID: 4116
	[global::Il2CppDummyDll.Token(Token = "0x4001014")]
	RightHand
}
