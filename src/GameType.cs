// Token: 0x020001BF RID: 447
[global::Il2CppDummyDll.Token(Token = "0x20001BF")]
public enum GameType
{
	// Token: 0x04001019 RID: 4121
	[global::Il2CppDummyDll.Token(Token = "0x4001019")]
	TargetPractice,
	// Token: 0x0400101A RID: 4122
	[global::Il2CppDummyDll.Token(Token = "0x400101A")]
	ActualCombat,
	// Story mode keeps the gun parameters it starts with.
	Story,
	// The coin-collecting modes whose settlement pays out treasure or gold.
	TreasureShoot,
	GoldShoot,
	// The plain target game, lit as the classic scenes are.
	Classic,
	// The light mode aims without the assistant.
	LITE
}
