using System;
using UnityEngine;
using UnityEngine.EventSystems;

// Calls onDown as soon as the pointer goes down on its object (before any click).
public class TriggerListener : MonoBehaviour, IPointerDownHandler
{
	public Action onDown;

	// The object's listener, or null when it has none.
	public static TriggerListener Get(GameObject go)
	{
		return go.GetComponent<TriggerListener>();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		onDown?.Invoke();
	}
}
