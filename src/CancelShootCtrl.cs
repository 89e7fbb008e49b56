/*
 * Handles pointer events on a cancel-shot UI element. When the pointer is released, the element
 * hides its cancel tips and asks the scene's Shooter to cancel aiming.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class CancelShootCtrl : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private Text cancelAndroid;

	[SerializeField]
	private Text cancelIOS;

	[SerializeField]
	private GameObject cancelTips;

	[SerializeField]
	private Text cancelTipsTxt;

	private void Start()
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	// Released on the cancel button: the shot being drawn or aimed is dropped.
	public void OnPointerUp(PointerEventData eventData)
	{
		cancelTips.SetActive(false);
		// Searches the scene for an active Shooter; if none exists, the release only hides the
		// tips.
		Shooter shooter = FindObjectOfType<Shooter>();
		if (shooter != null)
		{
			shooter.UICancelAiming();
		}
	}
}
