using UnityEngine;
using Unity;

public class GamePredata : Singleton<GamePredata>
{
    public TransformCross CrosshairTrans;

    /// <summary>
    /// These ranges bound how far the camera and the human may move freely on each axis.
    /// </summary>
    public FloatRange CameraHorizontalFreeRange;
    public FloatRange CameraVerticalFreeRange;

    public FloatRange HumanHorizontalFreeArea;
    public FloatRange HumanVerticalFreeArea;

    public float EyeCamReadyFOV;
    public float EyeCamReadyPosZ;

    /// <summary>
    /// Scope zoom is a field-of-view range, and a smaller FOV magnifies more.
    /// </summary>
    public float ScopeFOVMax;
    public float ScopeFOVMin;

    public Vector2 HumanRotRatio;

    public float BulletFlyRatio;

    public float ShootingPreparationSpeed;
    public float ShootingFocusDelay;
    public float ShootingFocusDuration;

    public int ShotgunShrapnels;
    public float ShotgunRange;
    public float ShotgunSensitivity;

    public float CsGunSensitivity;

    public void InitData() { }
}
