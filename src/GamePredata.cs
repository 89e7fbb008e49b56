/*
 * Holds the shooting and camera tuning values as a singleton, copied once from the row with id 1
 * of the game config table when InitData runs. Vector and range settings arrive as float lists and
 * are unpacked by position through ToVector3 and ToRange, so the table must supply at least three
 * and two entries respectively. A shorter list throws.
 */
using UnityEngine;
using Unity;
using System.Collections.Generic;
using quarolio;

public class GamePredata : Singleton<GamePredata>
{
    /// <summary>
    /// Until InitData runs, every field here keeps its default value (null or zero).
    /// </summary>
    public TransformCross CrosshairTrans;

    public FloatRange CameraHorizontalFreeRange;
    public FloatRange CameraVerticalFreeRange;

    public FloatRange HumanHorizontalFreeArea;
    public FloatRange HumanVerticalFreeArea;

    public float EyeCamReadyFOV;
    public float EyeCamReadyPosZ;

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

    // Takes the shooting settings from the game config table (row 1).
    public void InitData()
    {
        // Depends on DBManager's tables already being loaded, since every setting below is read
        // from this single row.
        GameConfigDefine config = DBManager.Instance.Tables.GetGameConfigByid(1);
        CrosshairTrans = new TransformCross();
        CrosshairTrans.position = ToVector3(config.CrosshairPosition);
        CrosshairTrans.rotation = ToVector3(config.CrosshairRotation);
        CrosshairTrans.scale = ToVector3(config.CrosshairScale);
        CameraHorizontalFreeRange = ToRange(config.CameraHorizontalFreeRange);
        CameraVerticalFreeRange = ToRange(config.CameraVerticalFreeRange);
        HumanHorizontalFreeArea = ToRange(config.HumanHorizontalFreeArea);
        HumanVerticalFreeArea = ToRange(config.HumanVerticalFreeArea);
        EyeCamReadyFOV = config.EyeCamReadyFOV;
        EyeCamReadyPosZ = config.EyeCamReadyPosZ;
        // Only the first two entries of the list are used, as x and y.
        HumanRotRatio = new Vector2(config.HumanRotRatio[0], config.HumanRotRatio[1]);
        BulletFlyRatio = config.BulletFlyRatio;
        ShootingPreparationSpeed = config.ShootingPreparationSpeed;
        ShootingFocusDelay = config.ShootingFocusDelay;
        ShootingFocusDuration = config.ShootingFocusDuration;
        ShotgunShrapnels = config.ShotgunShrapnels;
        ShotgunRange = config.ShotgunRange;
        ShotgunSensitivity = config.ShotgunSensitivity;
        CsGunSensitivity = config.CsGunSensitivity;
    }

    private static Vector3 ToVector3(List<float> values)
    {
        // Entries past index 2 are ignored, so [1, 2, 3, 4] gives (1, 2, 3).
        return new Vector3(values[0], values[1], values[2]);
    }

    private static FloatRange ToRange(List<float> values)
    {
        FloatRange range = new FloatRange();
        // The order of the values is not checked, so [5, -5] gives Min 5 and Max -5.
        range.Min = values[0];
        range.Max = values[1];
        return range;
    }
}
