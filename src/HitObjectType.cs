// Token: 0x02000121 RID: 289
[global::Il2CppDummyDll.Token(Token = "0x2000121")]
public enum HitObjectType
{
	// Token: 0x04000A05 RID: 2565
	[global::Il2CppDummyDll.Token(Token = "0x4000A05")]
	None,
	// Token: 0x04000A06 RID: 2566
	[global::Il2CppDummyDll.Token(Token = "0x4000A06")]
	Ground,
	// Token: 0x04000A07 RID: 2567
	[global::Il2CppDummyDll.Token(Token = "0x4000A07")]
	Wall,
	// Token: 0x04000A08 RID: 2568
	[global::Il2CppDummyDll.Token(Token = "0x4000A08")]
	Target,
	// A target of the player's side or of the enemy's.
	ALLY,
	ENEMY,
	// Token: 0x04000A09 RID: 2569
	[global::Il2CppDummyDll.Token(Token = "0x4000A09")]
	Max
}
