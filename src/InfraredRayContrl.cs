/*
 * Moves a laser sight's launch point along its local z to suit the weapon carrying it.
 * SetIRLaunchPoint asks GetCurrIROffset for a new z and writes it back, keeping x and y.
 * GetCurrIROffset subtracts a per-weapon amount from the z cached on the first call.
 */
using UnityEngine;

public class InfraredRayContrl : MonoBehaviour
{
    private const string IR1 = "LaserSight_01";
    private const string IR2 = "LaserSight_02";
    [SerializeField]
    private Transform launchingPoint;
    /// <summary>
    /// Null until the first GetCurrIROffset call, which stores the starting z here through ??=.
    /// Once set it is not refreshed, so if the point is moved by other code it still keeps the old
    /// base.
    /// </summary>
    private float? baseLaunchZ;
    /// <summary>
    /// Only local z changes. The offset is taken from the z held before the first call, so repeated
    /// calls give the same result: z 1.0 with weapon 307 on LaserSight_01 gives 0.67 each time.
    /// </summary>
    public void SetIRLaunchPoint(int weaponID, string iRName)
    {
        float currIROffset = GetCurrIROffset(iRName, weaponID);
        Vector3 launchPosition = new Vector3(launchingPoint.localPosition.x, launchingPoint.localPosition.y, currIROffset);
        launchingPoint.localPosition = launchPosition;
    }

    private float GetCurrIROffset(string iRName, int weaponId)
    {
        // Stays 0 when iRName matches neither sight, so the point then moves to local z 0.
        float result = 0f;
        float currentZ = baseLaunchZ ??= launchingPoint.localPosition.z;
        if (iRName == IR1)
        {
            // Weapon 318 puts the point at z 0 whatever the base. Unlisted ids subtract 0.27, so a
            // base of 1.0 gives 0.73.
            switch (weaponId)
            {
                case 307:
                    result = currentZ - 0.33f;
                    break;
                case 308:
                    result = currentZ - 0.22f;
                    break;
                case 306:
                    result = currentZ - 0.16f;
                    break;
                case 310:
                    result = currentZ - 0.16f;
                    break;
                case 311:
                    result = currentZ - 0.18f;
                    break;
                case 312:
                    result = currentZ - 0.18f;
                    break;
                case 313:
                    result = currentZ - 0.26f;
                    break;
                case 318:
                    result = 0f;
                    break;
                default:
                    result = currentZ - 0.27f;
                    break;
            }
        }
        else if (iRName == IR2)
        {
            // This is the same table as LaserSight_01, except that weapon 307 falls to the default
            // and gets base minus 0.27 instead of minus 0.33.
            switch (weaponId)
            {
                case 308:
                    result = currentZ - 0.22f;
                    break;
                case 306:
                    result = currentZ - 0.16f;
                    break;
                case 310:
                    result = currentZ - 0.16f;
                    break;
                case 311:
                    result = currentZ - 0.18f;
                    break;
                case 312:
                    result = currentZ - 0.18f;
                    break;
                case 313:
                    result = currentZ - 0.26f;
                    break;
                case 318:
                    result = 0f;
                    break;
                default:
                    result = currentZ - 0.27f;
                    break;
            }
        }
        return result;
    }
}
