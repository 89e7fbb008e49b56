/*
 * Keeps BaseField's sun angles, restated, and sets its own shadow colour, identical to
 * GaragePlugin's.
 */
using UnityEngine;

public class GarageCSPlugin : BaseField
{

    protected override Vector3 Default_Main_Light
    {
        get { return new Vector3(46.33f, -113.71f, -79.52f); }
    }

    protected override Color Default_Shadow_Color
    {
        get { return new Color(0.1647059f, 0.1803922f, 0.2156863f, 0.0549f); }
    }
}
