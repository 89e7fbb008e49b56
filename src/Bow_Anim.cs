// Token: 0x020001C4 RID: 452
[global::Il2CppDummyDll.Token(Token = "0x20001C4")]
public enum Bow_Anim
{
	// Token: 0x04001083 RID: 4227
	[global::Il2CppDummyDll.Token(Token = "0x4001083")]
	idle,
	// Token: 0x04001084 RID: 4228
	[global::Il2CppDummyDll.Token(Token = "0x4001084")]
	pull,
	// Token: 0x04001085 RID: 4229
	[global::Il2CppDummyDll.Token(Token = "0x4001085")]
	shoot,
	// Token: 0x04001086 RID: 4230
	[global::Il2CppDummyDll.Token(Token = "0x4001086")]
	shake,
	// Token: 0x04001087 RID: 4231
	[global::Il2CppDummyDll.Token(Token = "0x4001087")]
	intro,
	// Token: 0x04001088 RID: 4232
	[global::Il2CppDummyDll.Token(Token = "0x4001088")]
	hit,
	// Token: 0x04001089 RID: 4233
	[global::Il2CppDummyDll.Token(Token = "0x4001089")]
	end,
	// Token: 0x0400108A RID: 4234
	[global::Il2CppDummyDll.Token(Token = "0x400108A")]
	stand,
	// Token: 0x0400108B RID: 4235
	[global::Il2CppDummyDll.Token(Token = "0x400108B")]
	fastShoot,
	// The crosshair's resting state before its first transition.
	PowerAtk
}
