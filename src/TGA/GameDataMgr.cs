using quarolio;
using UnityEngine;

namespace TGA
{
    // The game's data tables as the gun views read them.
    public class GameDataMgr
    {
        public class GunTable
        {
            public GunDefine GetValue(int id)
            {
                WeaponResDefine res = DBManager.Instance.Tables.GetWeaponResByid(id);
                return res == null ? null : new GunDefine { id = id, prefabName = res.prefabName };
            }
        }

        public static readonly GameDataMgr Instance = new GameDataMgr();

        public GunTable GunData = new GunTable();
    }

    // A gun and where its model prefab is.
    public class GunDefine
    {
        public int id;
        public string prefabName;

        public string GetGunPath()
        {
            return prefabName;
        }
    }

    // Sits on a gun model: its mesh parts and the materials they draw with.
    public class TGALayerRenderer : MonoBehaviour
    {
        public MeshFilter[] renderers;
        public Material[] realMaterials;
    }
}
