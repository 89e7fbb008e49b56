/*
 * Pairs a Unity Collider with an int score in a serializable struct; copying it copies the score,
 * but the copy refers to the same Collider object.
 */
using System;
using Il2CppDummyDll;
using UnityEngine.UI;
using UnityEngine;
using quarolio;

namespace quarolio
{
    [Token(Token = "0x2000538")]
    [Serializable]
    public struct TargetColliderEntity
    {
        [Token(Token = "0x400264F")]
        [FieldOffset(Offset = "0x0")]
        public Collider collider;

        [Token(Token = "0x4002650")]
        [FieldOffset(Offset = "0x8")]
        public int score;
    }
}
