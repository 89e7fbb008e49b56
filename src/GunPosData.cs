using UnityEngine;

// Sits on a gun prefab: where its picture goes on the interface, and its pictures' object.
public class GunPosData : MonoBehaviour
{
    public float X;
    public float Y;
    public float Z;
    public GameObject Imgs;
}
