using static Global;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// A point of an enemy's path: postion is where the point stands (read only).
/// </summary>
[Token(Token = "0x200017F")]
public class PathPointInfo : UnityEngine.MonoBehaviour
{
	[Token(Token = "0x170000A5")]
	public UnityEngine.Vector3 postion
	{
		[Token(Token = "0x6000C68")]
		[Address(RVA = "0x18222E8", Offset = "0x18222E8", VA = "0x18222E8")]
		get
		{
			return transform.position;
		}
	}

	[Token(Token = "0x4000D3C")]
	[FieldOffset(Offset = "0x18")]
	public bool attackNextPoint;

	[Token(Token = "0x4000D3D")]
	[FieldOffset(Offset = "0x1C")]
	public float mRadius;

	[Token(Token = "0x4000D3E")]
	[FieldOffset(Offset = "0x20")]
	private float mTheta;

	/// <summary>
	/// Public, so Unity still serializes it, but it is hidden from the Inspector.
	/// </summary>
	[HideInInspector]
	[Token(Token = "0x4000D3F")]
	[FieldOffset(Offset = "0x24")]
	public bool mDisplay;
}
