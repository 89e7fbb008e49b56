using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Declares no fields or methods, so adding it to an object only attaches an empty component.
/// </summary>
[Token(Token = "0x200000D")]
public class Explosion : MonoBehaviour
{
}
