// Token: 0x0200019A RID: 410
[global::Il2CppDummyDll.Token(Token = "0x200019A")]
public enum ExhibitionModelType
{
	// Token: 0x04000E9A RID: 3738
	[global::Il2CppDummyDll.Token(Token = "0x4000E9A")]
	MainPanelExhibition,
	// Token: 0x04000E9B RID: 3739
	[global::Il2CppDummyDll.Token(Token = "0x4000E9B")]
	MainPanelBuy
}
