/*
 * Sets up a map's lighting on Awake: it finds the child "mainLight", turns it to
 * Default_Main_Light, gives the scene skybox material another shader and enables a global shader
 * keyword. Afterwards windTakeEffect drifts the skybox rotation with the wind, and the getters
 * report the sun and shadow values. Map subclasses override the two virtual defaults.
 */
using UnityEngine;

public class BaseField : MonoBehaviour, IBaseField {

    protected Light sun;
    protected Material sky_mat;

    protected const float MAX_WIND = 2f;
    protected const float MAX_SKYBOX_ROTATE = 0.2f;

    protected virtual Vector3 Default_Main_Light
    {
        get { return new Vector3(46.33f, -113.71f, -79.52f); }
    }

    protected virtual Color Default_Shadow_Color
    {
        get { return new Color(0.3058824f, 0.3058824f, 0.2313726f, 0.05490196f); }
    }

    public virtual void Awake()
    {
        sun = transform.Find("mainLight").GetComponent<Light>();
        // Turns the sun to this map's light.
        sun.transform.eulerAngles = Default_Main_Light;

        if (RenderSettings.skybox != null)
        {
            sky_mat = RenderSettings.skybox;
            sky_mat.shader = Shader.Find("AW/Shader/Skybox/GradientSkyBox_AfterEffec");
        }

        Shader.EnableKeyword("_IS_RUNTIME_PLATFORM_IPHONE");
    }

    public virtual void windTakeEffect(Vector3 wind)
    {
        if (sky_mat)
        {
            // With wind.x of 5, the clamp gives 2 and rotation 0.2, so _Rotation falls by 0.2 per
            // second and stops at -0.2.
            float rotation = Mathf.Clamp(wind.x, -MAX_WIND, MAX_WIND) / 10;
            sky_mat.SetFloat("_Rotation", Mathf.Clamp(sky_mat.GetFloat("_Rotation") - rotation * Time.deltaTime, -MAX_SKYBOX_ROTATE, MAX_SKYBOX_ROTATE));
        }
    }

    public virtual Vector3 sunDirection()
    {
        // A missing or destroyed sun yields Vector3.one.
        return sun ? sun.transform.forward : Vector3.one;
    }

    public Color sunColor()
    {
        return sun ? sun.color : new Color(1f, 0.9568627f, 0.8392157f, 1f);
    }

    public Color shadowColor()
    {
        return Default_Shadow_Color;
    }
}
