using UnityEngine;

// The life bars of the battle view's targets.
public class LifebarManager : MonoBehaviour
{
}
