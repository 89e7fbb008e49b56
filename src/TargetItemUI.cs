/*
 * Draws the on-screen marker for one target. TargetStateContrlUI calls OnTargetActive with zero
 * delay for each target it tracks. That call binds the marker to the target and its transform and
 * marks it playing. Following is enabled only after the delay elapses.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetItemUI : MonoBehaviour
{
	[HideInInspector]
	public TargetStateContrlUI targetUI;

	private TargetObject targetObj;

	/// <summary>
	/// Only the delayed call in OnTargetActive sets this flag, so it stays false until delayTime
	/// has passed.
	/// </summary>
	private bool isEnable;

	private Transform targetTrans;

	[HideInInspector]
	public Image mImage;

	[HideInInspector]
	public GameObject signSlider;

	public Text sequenceTxt;

	[HideInInspector]
	public Camera uiCamera;

	[HideInInspector]
	public Canvas mCanvas;

	private LTDescr ltdDelay;

	private LTDescr ltdContrl;

	public bool isPlaying;

	private float width;

	private float hight;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void BeforeComingIntoView()
	{
	}

	// The marker takes obj and starts following it after delayTime.
	public void OnTargetActive(float delayTime, TargetObject obj)
	{
		targetObj = obj;
		targetTrans = obj.transform;
		isPlaying = true;
		// The tween is attached to this gameObject. Its handle is kept in ltdDelay so the pending
		// call can be reached later.
		ltdDelay = LeanTween.delayedCall(gameObject, delayTime, () => isEnable = true);
	}

	public void OnPlayAni(float delayTime, float endPos, TargetObject targetObjet)
	{
	}

	public void SetSignSliderSpeed(float endPos, float aniLength)
	{
	}

	public void OnTargetDestroy()
	{
	}

	public void OnPause(bool isPause)
	{
	}

	private void OnDestroy()
	{
	}
}
