using UnityEngine;

// Token: 0x02000148 RID: 328
[global::Il2CppDummyDll.Token(Token = "0x2000148")]
public class ColliderInfo : MonoBehaviour
{
	// Token: 0x04000B57 RID: 2903
	[global::Il2CppDummyDll.Token(Token = "0x4000B57")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public ZombieBeAttackContrl.ColliderTag mCollider;
}
