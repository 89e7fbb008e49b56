using UnityEngine;

// One UI entity (a layer or a window) of the GuiSystem.
public class UIEntity : MonoBehaviour
{
}
