using UnityEngine;

// Token: 0x0200010B RID: 267
[global::Il2CppDummyDll.Token(Token = "0x200010B")]
public interface IBaseField
{
	// Token: 0x060008B5 RID: 2229
	[global::Il2CppDummyDll.Token(Token = "0x60008B5")]
	void windTakeEffect(Vector3 wind);

	// Token: 0x060008B6 RID: 2230
	[global::Il2CppDummyDll.Token(Token = "0x60008B6")]
	Vector3 sunDirection();

	// Token: 0x060008B7 RID: 2231
	[global::Il2CppDummyDll.Token(Token = "0x60008B7")]
	Color shadowColor();

	// Token: 0x060008B8 RID: 2232
	[global::Il2CppDummyDll.Token(Token = "0x60008B8")]
	Color sunColor();
}
