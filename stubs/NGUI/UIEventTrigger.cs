// Stand-in for NGUI's UIEventTrigger (NGUI not available): raises onPress when the object is pressed.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventTrigger : MonoBehaviour, IPointerDownHandler
{
    public Action onPress;

    public void OnPointerDown(PointerEventData eventData)
    {
        onPress?.Invoke();
    }
}
