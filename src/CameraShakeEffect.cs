using UnityEngine;

using Rand = UnityEngine.Random;

public class CameraShakeEffect : MonoBehaviour {
	public Vector3 shakeDir;
	
	private float currentTime;
	
	public float shakeTime;
	private float totalTime;
	
	private Vector3 originPos;
	public Camera mainCamera;
	
	private bool mShakeUpdate;

	// The range each axis of a shake is kept in.
	public float shakeMinX;
	public float shakeMaxX = 1f;
	public float shakeMinY;
	public float shakeMaxY = 1f;
	
	// Shakes by `value` (kept in the axis ranges) for `time` seconds.
	public void StartShake(float value, float time)
	{
		shakeDir = new Vector3(Mathf.Clamp(value, shakeMinX, shakeMaxX), Mathf.Clamp(value, shakeMinY, shakeMaxY), 0f);
		shakeTime = time;
		Begin();
	}

	// Stops a shake and puts the camera back where it started.
	public void Reset()
	{
		if (mShakeUpdate)
		{
			mainCamera.transform.position = originPos;
		}
		Stop();
	}
	
	public void Begin()
	{
		Debug.Log("camera shake begin!");
		mShakeUpdate = true;
		// The shake is an offset from the position recorded here.
		originPos = mainCamera.transform.position;
		currentTime = 0;
	}
	
	public void Stop()
	{
		mShakeUpdate = false;
	}

	public void UpdateShake()
	{ 
		// shakeTime is read again every frame, so changing it during a shake takes effect.
		this.totalTime = shakeTime;
		
	    float passedTime = Time.deltaTime; 
		currentTime += passedTime;
		
		if(totalTime < currentTime) {
			totalTime = 0f; 
			this.mainCamera.transform.position = originPos;
			Stop();
		} 
		else {
			Vector3 shakePos;
			// Unequal axes shake within ±each axis, e.g. (0.2, 0.1, 0) gives x in [−0.2, 0.2].
			// Equal axes use only x, and only positive offsets from 0 to x.
			if(shakeDir.x != shakeDir.y || shakeDir.y != shakeDir.z || shakeDir.x != shakeDir.z)
			{
				// range
				shakePos.x = Rand.Range(-shakeDir.x, shakeDir.x);
		        shakePos.y = Rand.Range(-shakeDir.y, shakeDir.y);
		        shakePos.z = Rand.Range(-shakeDir.z, shakeDir.z); 
			}
			else
			{
				// 이래서 한번 흔들들리다 마는 건가!
		       	shakePos.x = Rand.value * shakeDir.x;
		        shakePos.y = Rand.value * shakeDir.x;
		        shakePos.z = Rand.value * shakeDir.x; 
			}
			
			this.mainCamera.transform.position = originPos + shakePos; 
		} 
	}
	
	/// <summary>
	/// LateUpdate applies the offset after Update has moved the camera in the same frame.
	/// </summary>
	private void LateUpdate()
	{
		if(mShakeUpdate)
		{
			UpdateShake();
        }
    }
}
