using System.Collections;
using UnityEngine;

// A reward icon that spins in its plane while it flies.
public class image_dispear : MonoBehaviour
{
	public float degreesPerSecond = 360f;

	public IEnumerator rotate_Forever(Global.RotateDirection direction)
	{
		float sign = direction == Global.RotateDirection.Clockwise ? -1f : 1f;
		while (true)
		{
			transform.Rotate(new Vector3(0f, 0f, sign * degreesPerSecond * Time.deltaTime));
			yield return null;
		}
	}
}
