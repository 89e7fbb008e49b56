using UnityEngine;
using quarolio;

// What the shooting code reads from Global: the tags and layers a shot can land on, the field and
// weapon in play, the default hand, the animator touch parameters and the arrow's flight speed.
public partial class Global
{
    public const string TAG_ENVIRONMENT = "Environment";
    public const string TAG_SCENE_OBSTACLE = "SceneObstacle";
    public const int LAYER_OBSTACLE = 9;
    public const string sFloat_TouchX = "TouchX";
    public const string sFloat_TouchY = "TouchY";
    public const float DefaultArrowSpeed = 60f;
    public const float maxBezierMoveTime = 1f;
    public static Hand DefaultHand = Hand.LeftHand;

    // The field being played, set when it is loaded.
    public static FieldDataDefine curFieldDefine;

    public static LayerMaskType GetLayerMaskTag(LayerMask layer)
    {
        return (LayerMaskType)(int)layer;
    }

    public static FieldDataDefine GetFieldDefine()
    {
        return curFieldDefine;
    }

    public static WeaponDefine GetWeaponDefine(int weaponId)
    {
        return DBManager.Instance.Tables.GetWeaponByid(weaponId);
    }
}
