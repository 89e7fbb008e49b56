using System.Collections.Generic;
using UnityEngine;

// The arrow pool's resources: effect and decal loading, the folders its effects and decals go to,
// the arrows still to hand out and the skin they wear.
public partial class ArrowManager
{
    // Loads arrow effects and hands out decals, reusing the ones no longer shown.
    public class ResLoader : CachedManager
    {
        private readonly List<GameObject> pool = new List<GameObject>();

        public new Dictionary<string, Object> cachedObj
        {
            get { return base.cachedObj ?? new Dictionary<string, Object>(); }
        }

        public GameObject createFromPool(string path)
        {
            pool.RemoveAll(go => go == null);
            GameObject free = pool.Find(go => !go.activeSelf);
            if (free == null)
            {
                free = Object.Instantiate(loadAsset(path, path) as GameObject);
                pool.Add(free);
            }
            return free;
        }
    }

    public ResLoader _resLoader = new ResLoader();
    public int skinIndex;

    private Transform _decalRoot;

    public Transform decalRoot
    {
        get
        {
            if (_decalRoot == null)
            {
                _decalRoot = new GameObject("Decals").transform;
                _decalRoot.SetParent(ArrowGroup, false);
            }
            return _decalRoot;
        }
    }

    public int arrowRemainCount
    {
        get { return container.Count; }
    }

    public Global.WeaponType weaponType
    {
        get { return mArrowData != null ? (Global.WeaponType)mArrowData.partOfWeaponType : Global.WeaponType.Bow; }
    }

    // Fly effects of every weapon stay with the arrows.
    public Transform getFlyEffectRoot(Global.WeaponType type)
    {
        return ArrowGroup;
    }

    public void nextArrowSkin()
    {
        skinIndex++;
    }
}
