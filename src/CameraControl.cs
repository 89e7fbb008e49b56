// The camera's screen shapes.
public static class CameraControl
{
    public const float ASPECT_RATIO_16TO9 = 16f / 9f;
}
