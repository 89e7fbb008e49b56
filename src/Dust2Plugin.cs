/*
 * Sets this map's sun angles and shadow colour, overriding the BaseField defaults; wind handling
 * is inherited.
 */
using UnityEngine;

public class Dust2Plugin : BaseField {

    protected override Vector3 Default_Main_Light
    {
        get { return new Vector3(46.331f, -113.71f, -79.521f); }
    }

    protected override Color Default_Shadow_Color
    {
        get { return new Color(0.663f, 0.984f, 0.745f, 0.0549f); }
    }
}
