using quarolio;
using UnityEngine;

// Shows an item's model under its object: a weapon's model, playing its animation.
public class ItemSkin : MonoBehaviour
{
    private GameObject model;

    public void LoadObjAnim(int weaponId)
    {
        if (model != null)
        {
            Destroy(model);
        }
        WeaponResDefine res = DBManager.Instance.Tables.GetWeaponResByid(weaponId);
        model = Instantiate(Resources.Load<GameObject>(res != null ? res.prefabName : "weapon/" + weaponId), transform);
        Animation anim = model.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play();
        }
    }
}
