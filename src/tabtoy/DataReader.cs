using System;
using Il2CppDummyDll;
using Google.Protobuf;

namespace tabtoy
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly. None is 0, the
    /// default value.
    /// </summary>
    [Token(Token = "0x20003CA")]
    enum FieldType : int
    {
        [Token(Token = "0x4001F00")]
        None = 0,
        [Token(Token = "0x4001F01")]
        Int32 = 1,
        [Token(Token = "0x4001F02")]
        Int64 = 2,
        [Token(Token = "0x4001F03")]
        UInt32 = 3,
        [Token(Token = "0x4001F04")]
        UInt64 = 4,
        [Token(Token = "0x4001F05")]
        Float = 5,
        [Token(Token = "0x4001F06")]
        String = 6,
        [Token(Token = "0x4001F07")]
        Bool = 7,
        [Token(Token = "0x4001F08")]
        Enum = 8,
        [Token(Token = "0x4001F09")]
        Struct = 9,
    }

    /// <summary>
    /// Every value except OK names a failure, so testing against OK alone separates success from
    /// all failures.
    /// </summary>
    [Token(Token = "0x20003CB")]
    public enum FileState : int
    {
        [Token(Token = "0x4001F0B")]
        OK = 0,
        [Token(Token = "0x4001F0C")]
        InvalidTag = 1,
        [Token(Token = "0x4001F0D")]
        InvalidVersion = 2,
        [Token(Token = "0x4001F0E")]
        InvalidType = 3,
        [Token(Token = "0x4001F0F")]
        InvalidData = 4,
    }

    /// <summary>
    /// Generic over the instance type, so one reader can fill any row type through a supplied
    /// handler.
    /// </summary>
    [Token(Token = "0x20003CC")]
    public delegate void DeserializeHandler<T>(T ins, DataReader reader);

    /// <summary>
    /// Ordered from Debug at 0 to Error at 3, so a level threshold can be a plain numeric
    /// comparison.
    /// </summary>
    [Token(Token = "0x20003CE")]
    public enum LogLevel : int
    {
        [Token(Token = "0x4001F16")]
        Debug = 0,
        [Token(Token = "0x4001F17")]
        Info = 1,
        [Token(Token = "0x4001F18")]
        Warnning = 2,
        [Token(Token = "0x4001F19")]
        Error = 3,
    }
}
