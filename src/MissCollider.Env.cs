using UnityEngine;

public partial class MissCollider
{
    // The wall `distance` ahead that catches the shots passing every target, wide and tall enough
    // for any of them.
    private void SingleSetEnv(float distance)
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null)
        {
            box = gameObject.AddComponent<BoxCollider>();
        }
        box.center = new Vector3(0f, 0f, distance);
        box.size = new Vector3(distance * 2f, distance * 2f, 0.1f);
    }
}
