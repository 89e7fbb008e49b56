// Stand-in for UnityEngine's WrapMode and Space enums (engine not available).
namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }
}
