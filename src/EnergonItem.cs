using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200007C RID: 124
[Token(Token = "0x200007C")]
public class EnergonItem : MonoBehaviour
{
	// Token: 0x0600042B RID: 1067
	[Token(Token = "0x600042B")]
	[Address(RVA = "0x18ECD74", Offset = "0x18ECD74", VA = "0x18ECD74")]
	public void PalyFloatAni(Vector3 mHitPos)
	{
	}

	// Token: 0x04000383 RID: 899
	[Token(Token = "0x4000383")]
	[SerializeField]
	[FieldOffset(Offset = "0x18")]
	private Animation ani;

	// Token: 0x04000384 RID: 900
	[Token(Token = "0x4000384")]
	[FieldOffset(Offset = "0x20")]
	[HideInInspector]
	public Camera mCamera;

	// Token: 0x04000385 RID: 901
	[Token(Token = "0x4000385")]
	[SerializeField]
	[FieldOffset(Offset = "0x28")]
	private RectTransform rect;

	// Token: 0x04000386 RID: 902
	[Token(Token = "0x4000386")]
	[HideInInspector]
	[FieldOffset(Offset = "0x30")]
	public float width;

	// Token: 0x04000387 RID: 903
	[Token(Token = "0x4000387")]
	[HideInInspector]
	[FieldOffset(Offset = "0x34")]
	public float Height;

	// Token: 0x04000388 RID: 904
	[Token(Token = "0x4000388")]
	[HideInInspector]
	[FieldOffset(Offset = "0x38")]
	public FightFloatingWordContrl floatContrl;
}
