/*
 * Returns zero for any time and positions without reading them.
 */
using UnityEngine;

public static class CameraHelper
{
    public static float GetMaxHeight(float total_time, params Vector3[] pos)
    {
	   return new float();
    }

}
