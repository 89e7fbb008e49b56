using Il2CppDummyDll;

namespace quarolio
{
    /// <summary>
    /// All fields are plain ints with no range checks. A tier a row leaves unset reads as 0.
    /// </summary>
    [Token(Token = "0x2000522")]
    public class TreasureBoxDefine
    {
        [Token(Token = "0x4002578")]
        [FieldOffset(Offset = "0x10")]
        public int id;

        [Token(Token = "0x4002579")]
        [FieldOffset(Offset = "0x14")]
        public int exchangeType;

        [Token(Token = "0x400257A")]
        [FieldOffset(Offset = "0x18")]
        public int exchangeCount1;

        [Token(Token = "0x400257B")]
        [FieldOffset(Offset = "0x1C")]
        public int exchangeCount2;

        [Token(Token = "0x400257C")]
        [FieldOffset(Offset = "0x20")]
        public int exchangeCount3;

        [Token(Token = "0x400257D")]
        [FieldOffset(Offset = "0x24")]
        public int oldexchanageCount;

        [Token(Token = "0x400257E")]
        [FieldOffset(Offset = "0x28")]
        public int fragmentCount1;

        [Token(Token = "0x400257F")]
        [FieldOffset(Offset = "0x2C")]
        public int fragmentCount2;

        [Token(Token = "0x4002580")]
        [FieldOffset(Offset = "0x30")]
        public int fragmentCount3;

        /// <summary>
        /// Not checked against WeaponDefine.id here.
        /// </summary>
        [Token(Token = "0x4002581")]
        [FieldOffset(Offset = "0x34")]
        public int gunID;

        [Token(Token = "0x4002582")]
        [FieldOffset(Offset = "0x38")]
        public int orderIndex;

        [Token(Token = "0x4002583")]
        [FieldOffset(Offset = "0x3C")]
        public int treasureDropType;
    }
}
