/*
 * Holds a prefab's position, rotation and scale as three vectors.
 */
using UnityEngine;

/// <summary> 一个Prefab需要包含的基本信息 </summary>
public class TransformCross
{
	public Vector3 position;
	public Vector3 rotation;
	public Vector3 scale;
}
