/*
 * Puts a health bar over a role. Init builds the bar from the weapon item's data and hands it the
 * starting life, OnBeingHit forwards the current health, and Update moves the bar each frame to
 * the screen point of haemalStrandPos. The bar's component is created only in Init, so hits before
 * Init, or after a failed load, are ignored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoleHaemalStrandCtrl : MonoBehaviour
{
    private Transform hPTrans;

    private const string path = "UnPack/HaemalStrand";

    private HaemalStrandInfo haemalStrandInfo;

    [SerializeField]
    private Transform haemalStrandPos;

    private Camera mCamera;

    public Transform bonePoint;

    public void Init(int life)
    {
        // The first child Image is hidden even when the bar fails to load.
        GetComponentInChildren<Image>().enabled = false;
        Transform transform = LoadHaemalStrand("UnPack/HaemalStrand");
        if (transform == null)
        {
            return;
        }
        transform.SetParent(this.hPTrans);
        transform.localRotation = Quaternion.identity;
        // Placed 0.2 units up in its parent's space, at unit scale with no rotation.
        transform.localPosition = new Vector3(0f, 0.2f, 0f);
        transform.localScale = new Vector3(1f, 1f, 1f);
        this.haemalStrandInfo = transform.gameObject.AddComponent<HaemalStrandInfo>();
        this.haemalStrandInfo.OnInit(life);
    }

    private Transform LoadHaemalStrand(string path)
    {
        Transform result = null;
        // The prefab comes from the data of the Item on the shop weapon object. The camera is
        // taken only when the bar is actually made.
        GameObject gameObject = ShopPackageInfoOtherInterface.Instance.GetObject(Enum_ItemType.weapon);
        Item component = gameObject.GetComponent<Item>();
        if (component != null)
        {
            GameObject data = component.GetData<GameObject>("UnPack/HaemalStrand");
            if (data != null)
            {
                result = UnityEngine.Object.Instantiate<GameObject>(data).transform;
                this.mCamera = Globe.player.mCam;
            }
        }
        return result;
    }

    public void OnBeingHit(int mCurrHp)
    {
        if (null == this.haemalStrandInfo)
        {
            return;
        }
        this.haemalStrandInfo.OnBeingHit(mCurrHp);
    }

    private void Update()
    {
        // All three must be set; until they are, the bar keeps its last place.
        if (this.haemalStrandPos != null && this.haemalStrandInfo != null && this.mCamera != null)
        {
            Vector3 position = this.mCamera.WorldToScreenPoint(this.haemalStrandPos.position);
            this.haemalStrandInfo.SetTarget(position);
        }
    }

}
