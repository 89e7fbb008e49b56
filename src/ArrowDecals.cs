/*
 * Shows a sprite decal where an arrow hit and hides it again. ShowDecal activates the sprite's
 * object, places it at the hit point facing along the surface normal, spins it randomly about the
 * world Z axis, then picks a random sprite and applies decalColor.
 */
using UnityEngine;
using System.Collections.Generic;



[DisallowMultipleComponent]
[AddComponentMenu("Jalberix/BGEffects/ArrowDecals")]
public class ArrowDecals : MonoBehaviour
{
    [SerializeField] private SpriteRenderer image;
    [SerializeField] [Header("射箭残留的贴花")] private List<Sprite> decals;
    public Color decalColor = Color.white;
    // The decal's material and texture names, and its size on the hit surface.
    public string mMaterial;
    public string mTexture;
    public float hitScale = 1f;

    private GameObject _jalbeRixObj;
    GameObject jalbeRixObj
    {
        get { return image.gameObject; }
    }


    public void ShowDecal(Vector3 hitPos, Vector3 hitNormal)
    {
        jalbeRixObj.SetActive(true);
        jalbeRixObj.transform.position = hitPos;
        jalbeRixObj.transform.rotation = Quaternion.LookRotation(hitNormal);
        // Multiplying on the left applies the random spin in world space, about the world Z axis.
        jalbeRixObj.transform.rotation = Quaternion.AngleAxis(UnityEngine.Random.Range(-180f, 180f), Vector3.forward) * jalbeRixObj.transform.rotation;
        var scale = 0.2F + 0.05F * Mathf.Clamp01(Vector3.Dot(hitNormal, -jalbeRixObj.transform.forward));
        image.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
        image.sprite = RandomDecal();
        image.color = this.decalColor;
    }
    public void HidDecal()
    {
        jalbeRixObj.SetActive(false);
    }
    private Sprite RandomDecal()
    {
        // An empty decals list throws here, because Random.Range(0, 0) returns 0.
        Sprite sprite = decals[Random.Range(0, decals.Count)];
        image.transform.localScale = new Vector3(Random.Range(0.6F, 0.8F), Random.Range(0.6F, 0.8F), 1);
        return sprite;
    }


    void Update()
    {


    }
}
