using System.Collections.Generic;

// The user's data as the server keeps it: the stage reached, the purchases (unlocked shop items,
// the shoot effects in use, the common props owned) and the shop notice of the shoot effect.
public class UserProxy
{
    public MiscData miscData = new MiscData();
    public ShopNotice NoticeShopProtocol = new ShopNotice();

    public class MiscData
    {
        public MajorInfo major_info = new MajorInfo();
        public PurchasedData purchasedData = new PurchasedData();
        // Set when the data changed and must be sent to the server.
        public bool data_changed;
    }

    public class MajorInfo
    {
        public int stage_id;
    }

    public class PurchasedData
    {
        public int shopUnlockType_11;
        public int currShootEffectID_12;
        public int currShootEffectID_13;
        public Dictionary<int, int> commonProp_E = new Dictionary<int, int>();
    }

    public class ShopNotice
    {
        public int ShootEffectState;
    }
}
