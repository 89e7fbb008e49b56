/*
 * Takes pointer down and up events on its UI object; both handlers have empty bodies.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonTouchHandler : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
	public GameObject go;

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}
}
