// The rules of an only-head room: the camera moves faster or slower by this share.
public class RoomLogicOnlyHead
{
    public static readonly RoomLogicOnlyHead Instance = new RoomLogicOnlyHead();

    public float mCameraMoveTimePercent = 1f;
}
