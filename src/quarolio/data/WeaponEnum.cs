/*
 * Four int enums for weapon data: a weapon's state, a mate's state, a property position and a
 * guide step. Every member carries a Token and an AttributeAttribute whose Name is
 * OriginalNameAttribute and whose RVA and Offset strings are equal. These are attribute data only;
 * the values start at 0 and rise by 1 in each enum.
 */
using Il2CppDummyDll;

namespace quarolio.data
{
    /// <summary>
    /// Inactive is 0, so a WeaponState that was never set reads as Inactive.
    /// </summary>
    [Token(Token = "0x2000548")]
    public enum WeaponState : int
    {
        [Token(Token = "0x4002688")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912B68", Offset = "0x912B68")]
        Inactive = 0,
        [Token(Token = "0x4002689")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912BA0", Offset = "0x912BA0")]
        InStock = 1,
        [Token(Token = "0x400268A")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912BD8", Offset = "0x912BD8")]
        Own = 2,
    }

    [Token(Token = "0x2000549")]
    public enum MateState : int
    {
        [Token(Token = "0x400268C")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912C10", Offset = "0x912C10")]
        MateCollecting = 0,
        [Token(Token = "0x400268D")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912C48", Offset = "0x912C48")]
        MateOwn = 1,
    }

    /// <summary>
    /// Values are zero-based positions, so Third is 2 and Fourth, the last, is 3. Used as an index,
    /// Fourth needs at least four items.
    /// </summary>
    [Token(Token = "0x200054A")]
    public enum PropertyOrder : int
    {
        [Token(Token = "0x400268F")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912C80", Offset = "0x912C80")]
        First = 0,
        [Token(Token = "0x4002690")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912CB8", Offset = "0x912CB8")]
        Second = 1,
        [Token(Token = "0x4002691")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912CF0", Offset = "0x912CF0")]
        Third = 2,
        [Token(Token = "0x4002692")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912D28", Offset = "0x912D28")]
        Fourth = 3,
    }

    /// <summary>
    /// None is 0, so a Guide that was never set reads as None.
    /// </summary>
    [Token(Token = "0x200054B")]
    public enum Guide : int
    {
        [Token(Token = "0x4002694")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912D60", Offset = "0x912D60")]
        None = 0,
        [Token(Token = "0x4002695")]
        [AttributeAttribute(Name = "OriginalNameAttribute", RVA = "0x912D98", Offset = "0x912D98")]
        FingerEnter = 1,
    }
}
