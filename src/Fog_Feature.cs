// Token: 0x020000EE RID: 238
[global::Il2CppDummyDll.Token(Token = "0x20000EE")]
public enum Fog_Feature
{
	// Token: 0x040008DB RID: 2267
	[global::Il2CppDummyDll.Token(Token = "0x40008DB")]
	Disable,
	// Token: 0x040008DC RID: 2268
	[global::Il2CppDummyDll.Token(Token = "0x40008DC")]
	Enable
}
