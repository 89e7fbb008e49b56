/*
 * Fixed tuning numbers shared by name across the game. They are mostly float and int constants,
 * and they are plain values with no logic. Because they are const, their values are copied into
 * each place that uses them when that code is compiled, so a change needs the users rebuilt.
 */
using UnityEngine;

public class MagicNum
{
    public const float TRACTOR_FACTOR = 0.1f;

    public const float WIND_FACTOR_IN_REALITY = 0.526f;

    public const float ARROW_FLY_MAXIMUM_SOUND = 50f;

    public const float MISS_TARGET_OFSSET = 130f;

    public const float TRACT_CAMERA_OFFSET_HEIGHT = 2f;

    public const float TRACT_CAMERA_OFFSET_Z = -10f;

    public const float TRACK_DISTANCE = 30f;

    public const float TRACK_CAMERA_START_DELAY = 0.2f;

    public const float TRACK_CAMERA_TRACK_DURATION = 1.5f;

    public const float TRACK_CAMERA_MISS_TARGET_DURATION = 0.6f;

    public const float DRAW_CAMERA_FOV = 34f;

    public const float ARROW_FLIGHT_ROTATE_SPEED = 3f;

    public const int BOW_LOOSE_FRAME = 3;

    public const int DARTS_LOOSE_FRAME = 8;

    /// <summary>
    /// Vector3 cannot be const, so this is a static field. It is also not readonly, so every reader
    /// shares one value that any code can reassign.
    /// </summary>
    public static Vector3 ShooterInitAngle = new Vector3(-8.8f, -120f, 0f);

    public static Vector3 ShooterInitAngleSpecial = new Vector3(-1.78f, 106.65f, 0f);

    public const float Render_Disappear_Radio_In = 1.5f;

    public const float Render_Disappear_Radio_Out = 3.5f;

    public const float Finger_AimCenter_Distance = 6f;

    public const float AIM_MAX_ROTATE_SPEED = 0.5f;

    public const float ShootReadySpark = 3.5f;

    public const float CrossHair_Radius = 0.1f;

    public const int UI_ASSISTANT_MOVEX = 20;

    public const float Camera_Height = 5f;

    public const float Min_AUDIO_INVERVAL = 0.12f;

    public const int GRAVITY_RADIAN_COEFFICIENT = 80;
}
