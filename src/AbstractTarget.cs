using UnityEngine;

// A part of a target that takes part in the shooting (aimed at, counted) while it is enabled.
public class AbstractTarget : MonoBehaviour
{
}
