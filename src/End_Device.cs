// Token: 0x020000EA RID: 234
[global::Il2CppDummyDll.Token(Token = "0x20000EA")]
public enum End_Device
{
	// Token: 0x040008CC RID: 2252
	[global::Il2CppDummyDll.Token(Token = "0x40008CC")]
	LowEnd,
	// Token: 0x040008CD RID: 2253
	[global::Il2CppDummyDll.Token(Token = "0x40008CD")]
	MiddleEnd,
	// Token: 0x040008CE RID: 2254
	[global::Il2CppDummyDll.Token(Token = "0x40008CE")]
	HighEnd
}
