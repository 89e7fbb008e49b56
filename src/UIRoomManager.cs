using UnityEngine;

// The battle view's room panel.
public class UIRoomManager : MonoBehaviour
{
}
