/*
 * Restates BaseField's default sun angles and sets this map's own shadow colour; skybox wind
 * rotation is inherited.
 */
using UnityEngine;

public class HarbourPlugin : BaseField
{

    protected override Vector3 Default_Main_Light
    {
        get { return new Vector3(46.33f, -113.71f, -79.52f); }
    }

    protected override Color Default_Shadow_Color
    {
        get { return new Color(0.1843137f, 0.8431373f, 0.8392157f, 0.05490196f); }
    }
}
