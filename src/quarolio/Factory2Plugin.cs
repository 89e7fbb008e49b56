/*
 * Overrides BaseField's default main light vector and shadow colour; the colour is written in
 * 0–255 channels and scaled to 0–1.
 */
using UnityEngine;

namespace quarolio
{
    public class Factory2Plugin : BaseField
    {
        protected override Vector3 Default_Main_Light => new Vector3(-14.55f, 10.76f, 34.78f);
        protected override Color Default_Shadow_Color => new Color(85, 97, 230, 255) / 255f;
    }
}
