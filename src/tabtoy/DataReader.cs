/*
 * Reads tabtoy table files through one BinaryReader. ReadHeader runs first, then ReadTag runs in a
 * loop, and each tag's value is read with ReadInt32, ReadFloat, ReadString, ReadList or
 * ReadStruct. The field _end is the shared limit at which ReadTag stops; ReadStruct narrows it to
 * a struct's bytes and restores it afterwards. Logger sends tabtoy messages to Unity's console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Il2CppDummyDll;
using Google.Protobuf;

namespace tabtoy
{
    /// <summary>
    /// This type fills the high 16 bits of a tag, so an Int32 field with index 3 has the tag (1
    /// &lt;&lt; 16) | 3 = 65539.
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
    /// ReadHeader returns this, and it only ever produces OK, InvalidTag or InvalidVersion.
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
    /// ReadStruct calls this with a new T and this reader; the handler reads tags until ReadTag
    /// returns -1 at the struct's end.
    /// </summary>
    [Token(Token = "0x20003CC")]
    public delegate void DeserializeHandler<T>(T ins, DataReader reader);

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

    // Reads a table file: the header ("TABTOY" and the version), then tagged fields. A tag is
    // (FieldType << 16) | field index; a struct is its byte size and its own tagged fields, a list
    // is a count and its items, a string is length-prefixed UTF-8.
    public class DataReader
    {
        public const string FileTag = "TABTOY";
        public const int FileVersion = 2;

        private readonly BinaryReader _reader;
        private long _end;

        /// <summary>
        /// The stream must be seekable, since Length is read here and ReadStruct sets Position.
        /// </summary>
        public DataReader(Stream stream)
        {
            _reader = new BinaryReader(stream, Encoding.UTF8);
            _end = stream.Length;
        }

        public FileState ReadHeader()
        {
            // A stream shorter than six bytes yields fewer bytes and so InvalidTag rather than an
            // exception. The next check does the same for the version, which must be exactly 2.
            if (Encoding.ASCII.GetString(_reader.ReadBytes(FileTag.Length)) != FileTag)
                return FileState.InvalidTag;
            if (_end - _reader.BaseStream.Position < 4 || _reader.ReadInt32() != FileVersion)
                return FileState.InvalidVersion;
            return FileState.OK;
        }

        // -1 once the current struct (or the file) has no more fields.
        public int ReadTag()
        {
            if (_reader.BaseStream.Position >= _end)
                return -1;
            // With 1 to 3 bytes left before _end, this throws EndOfStreamException instead of
            // returning -1.
            return _reader.ReadInt32();
        }

        public int ReadInt32()
        {
            return _reader.ReadInt32();
        }

        public float ReadFloat()
        {
            return _reader.ReadSingle();
        }

        public string ReadString()
        {
            // The length is a 7-bit encoded prefix and the text is decoded as UTF-8, so hello is
            // stored as the byte 5 followed by five bytes.
            return _reader.ReadString();
        }

        public List<T> ReadList<T>(Func<T> readItem)
        {
            // A count of 0 gives an empty list, and a negative count makes the List constructor
            // throw ArgumentOutOfRangeException. Otherwise readItem is called count times, in
            // order.
            int count = _reader.ReadInt32();
            var list = new List<T>(count);
            for (int i = 0; i < count; i++)
                list.Add(readItem());
            return list;
        }

        public T ReadStruct<T>(DeserializeHandler<T> handler) where T : new()
        {
            int size = _reader.ReadInt32();
            long outerEnd = _end;
            // For example, from position 100 with size 12, _end becomes 112, so ReadTag inside the
            // handler returns -1 at 112.
            _end = _reader.BaseStream.Position + size;
            var ins = new T();
            handler(ins, this);
            // Seeking to _end skips any fields the handler did not read, and restoring the saved
            // end lets nested structs unwind one level at a time. If the handler throws, _end
            // keeps the inner value.
            _reader.BaseStream.Position = _end;
            _end = outerEnd;
            return ins;
        }
    }

    public class Logger
    {
        public void Log(LogLevel level, string text)
        {
            // Error and Warnning go to LogError and LogWarning; Debug and Info both go to Log.
            if (level == LogLevel.Error)
                UnityEngine.Debug.LogError("[tabtoy] " + text);
            else if (level == LogLevel.Warnning)
                UnityEngine.Debug.LogWarning("[tabtoy] " + text);
            else
                UnityEngine.Debug.Log("[tabtoy] " + text);
        }
    }
}
