/*
 * Pairs a weapon id, kept as a string, with its Sprite in a serializable class, so Unity's
 * inspector can edit both under their headers. Matching it against int weapon ids needs a
 * conversion.
 */
using System;
using Il2CppDummyDll;
using UnityEngine.UI;
using UnityEngine;

namespace quarolio
{
    [Token(Token = "0x20004F1")]
    [Serializable]
    public class WeaponSpriteInfo  
    {
        [Token(Token = "0x40023CD")]
        [FieldOffset(Offset = "0x10")]
        [Header("\u6B64\u6B66\u5668\u7684Id")]
        public string id;

        [Token(Token = "0x40023CE")]
        [FieldOffset(Offset = "0x18")]
        [Header("\u6B64\u6B66\u5668\u7684\u56FE\u6807")]
        public Sprite sprite;
    }
}
