/*
 * Gives this map its own sun angles and shadow colour over the BaseField defaults.
 */
using UnityEngine;

public class CangkuPlugin : BaseField
{
    protected override Vector3 Default_Main_Light
    {
        get { return new Vector3(69, 25, -142.68f); }
    }

    protected override Color Default_Shadow_Color
    {
        get { return new Color(0.811f, 0.952f, 1f, 0.054f); }
    }
}
