/*
 * Sets this map's sun angles and shadow colour; its empty windTakeEffect keeps wind from rotating
 * the skybox.
 */
using UnityEngine;

public class MilitaryPlugin : BaseField {
    protected override Vector3 Default_Main_Light
    {
        get { return new Vector3(46.331f, -113.71f, -79.521f); }
    }

    protected override Color Default_Shadow_Color
    {
        get { return new Color(0.3668f, 0.4104f, 0.3382f, 0.0549f); }
    }
    public override void windTakeEffect(Vector3 wind)
    {
    }
}
