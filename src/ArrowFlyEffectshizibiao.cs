/*
 * Each frame, moves the object back by 1.5 times the direction returned for its position and a
 * point one unit behind it, then points arrowModel opposite that direction.
 */
using UnityEngine;

[AddComponentMenu("Jalberix/BGEffects/ArrowFlyEffectshizibiao")]
public class ArrowFlyEffectshizibiao : MonoBehaviour
{
    [SerializeField] [Header("物体姿态")] Transform arrowModel;
    float change;
    void Awake()
    {

    }

    void Update()
    {
        // The height argument comes from GetMaxHeight, which returns 0.
        transform.position = transform.position - 1.5f * Extensions.PhysicsLib.CalculateDirection(transform.position, transform.position - transform.forward, CameraHelper.GetMaxHeight(change, transform.position, transform.position - transform.forward));
        change += Time.deltaTime;
        arrowModel.transform.forward = -(Extensions.PhysicsLib.CalculateDirection(transform.position, transform.position - transform.forward, CameraHelper.GetMaxHeight(change, transform.position, transform.position - transform.forward)));

    }
}
