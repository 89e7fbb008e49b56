// Token: 0x020001BE RID: 446
[global::Il2CppDummyDll.Token(Token = "0x20001BE")]
public enum GameMode
{
	// Token: 0x04001016 RID: 4118
	[global::Il2CppDummyDll.Token(Token = "0x4001016")]
	Watch,
	// Token: 0x04001017 RID: 4119
	[global::Il2CppDummyDll.Token(Token = "0x4001017")]
	Play,
	// The challenge list's modes.
	DEFAULT,
	FINAL,
	TIME_LIMIT,
	SPECIAL,
	CROWN_HUNT
}
