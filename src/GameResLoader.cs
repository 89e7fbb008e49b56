// Token: 0x0200024D RID: 589
[global::Il2CppDummyDll.Token(Token = "0x200024D")]
public class GameResLoader : Singleton<GameResLoader>
{
	// Token: 0x0400156F RID: 5487
	[global::Il2CppDummyDll.Token(Token = "0x400156F")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public int CurReqCount;

	// Token: 0x04001570 RID: 5488
	[global::Il2CppDummyDll.Token(Token = "0x4001570")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	public int CurInitCount;
}
