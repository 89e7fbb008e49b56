using System;
using System.Reflection;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Area J: the backpack (job 18), the weapon shop and the in-app packs (job 19).
public class AreaJTests : EngineTest
{
    public AreaJTests()
    {
        // A fresh player: the cached one is dropped and read again from the (empty) prefs.
        typeof(PlayerManager).GetField("curPlayer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(DataManager.Manager<PlayerManager>(), null);
    }

    private static PlayerInfo Player => DataManager.Manager<PlayerManager>().GetCurPlayer();

    // Sets the component's scene references as a scene would: each one a child object holding what the
    // field names (a button with its image and label); the game's own panels are wired one level down.
    private static void Wire(Component c, int depth)
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool serialized = f.IsPublic ? f.GetCustomAttribute<HideInInspector>() == null : f.GetCustomAttribute<SerializeField>() != null;
                bool game = f.FieldType.Assembly == typeof(BackpackPanelMgr).Assembly;
                if (!serialized || f.GetValue(c) != null || (game && depth > 0))
                    continue;
                if (f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType))
                    continue;
                GameObject go = new GameObject(f.Name);
                go.transform.SetParent(c.transform, false);
                object value = go;
                if (f.FieldType == typeof(RectTransform))
                    value = go.AddComponent<RectTransform>();
                else if (f.FieldType == typeof(Transform))
                    value = go.transform;
                else if (f.FieldType != typeof(GameObject))
                    value = go.AddComponent(f.FieldType);
                if (value is Button button)
                {
                    button.image = go.AddComponent<Image>();
                    new GameObject("label").AddComponent<Text>().transform.SetParent(go.transform, false);
                }
                if (game)
                    Wire((Component)value, depth + 1);
                f.SetValue(c, value);
            }
    }

    private static T Child<T>(GameObject parent, bool active) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(active);
        go.transform.SetParent(parent.transform, false);
        T c = go.AddComponent<T>();
        Wire(c, 0);
        return c;
    }

    private static void Click(object owner, string button)
    {
        ((Button)owner.GetType().GetField(button, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner)).onClick.Invoke();
    }

    // The backpack as its scene holds it: the UI camera, the item prefab, the panel with its purchase
    // panel and coin tip; its first frame opens it on the rifles.
    private static BackpackPanelMgr OpenBackpack(int coins)
    {
        Player.Coins = coins;
        GameObject cam = new GameObject("UICamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        Wire(Resources.Load<GameObject>("UI/BackpackItemUI").AddComponent<BackpackItemUI>(), 1);
        GameObject root = new GameObject("Backpack");
        root.SetActive(false);
        BackpackPanelMgr backpack = root.AddComponent<BackpackPanelMgr>();
        Wire(backpack, 0);
        Child<PurchaseSuccess>(root, false);
        Child<PurchaseTip>(root, false);
        root.SetActive(true);
        EngineLoop.RunFrame();
        return backpack;
    }

    private static WeaponShopPanel OpenShop()
    {
        GameObject root = new GameObject("WeaponShop");
        root.SetActive(false);
        WeaponShopPanel shop = root.AddComponent<WeaponShopPanel>();
        Wire(shop, 0);
        Child<PurchaseSuccess>(root, false);
        Child<PurchaseTip>(root, false);
        root.SetActive(true);
        EngineLoop.RunFrame();
        return shop;
    }

    private static WeaponItemUI ShopItem(WeaponShopPanel shop, int weaponId)
    {
        WeaponItemUI item = new GameObject("item" + weaponId).AddComponent<WeaponItemUI>();
        item.weaponId = weaponId;
        item.weaponShop = shop;
        item.OnClick();
        return item;
    }

    // Job 18: the backpack opens on the rifles with the common one in use; the 320-coin rifle is bought
    // with 500 coins (180 left, owned, saved), then put in use.
    [Fact]
    public void BackpackBuysARifleWithCoinsThenEquipsIt()
    {
        BackpackPanelMgr backpack = OpenBackpack(500);
        BackpackItemUI carbine = backpack.itemDic[6];
        BackpackItemUI rifle = backpack.itemDic[5];
        Assert.True(carbine.isCurrent);
        Assert.False(rifle.isUnlock);

        Click(rifle, "btn_Purchase");

        Assert.Equal(180, Player.Coins);
        Assert.Equal("180", backpack.text_Coins.text);
        Assert.True(backpack.GetComponentInChildren<PurchaseSuccess>(true).gameObject.activeSelf);
        PlayerInfo saved = new PlayerManager().GetCurPlayer();
        Assert.Equal(180, saved.Coins);
        Assert.Equal(WeaponState.Own, saved.Weapons[5]);

        Click(rifle, "btn_Equip");

        Assert.Equal(5, new PlayerManager().GetCurPlayer().WeaponsInUse[(int)Global.WeaponType.Rifle]);
        Assert.Equal(5, Singleton<WeaponCenter>.Instance.defaultWeapon[Global.WeaponType.Rifle].id);
        Assert.True(rifle.isCurrent);
        Assert.False(carbine.isCurrent);
        Assert.Same(rifle, backpack.curItemUiDic[Global.WeaponType.Rifle]);
    }

    // Too few coins: the coin tip shows and nothing changes; a weapon not had is not put in use.
    [Fact]
    public void BackpackWithTooFewCoinsShowsTheTipAndChangesNothing()
    {
        BackpackPanelMgr backpack = OpenBackpack(300);

        Click(backpack.itemDic[5], "btn_Purchase");
        Click(backpack.itemDic[5], "btn_Equip");

        Assert.Equal(300, Player.Coins);
        Assert.False(Player.Weapons.ContainsKey(5));
        Assert.False(Player.WeaponsInUse.ContainsKey((int)Global.WeaponType.Rifle));
        Assert.True(backpack.GetComponentInChildren<PurchaseTip>(true).gameObject.activeSelf);
        Assert.False(backpack.GetComponentInChildren<PurchaseSuccess>(true).gameObject.activeSelf);
    }

    // Job 18's ammo: while the refill countdown runs the add button is hidden; at 0 the clip is full again.
    [Fact]
    public void AmmoRefillCountdownFillsTheClip()
    {
        DataManager.Instance.mRefreshWeaponData.reAmmoTime = 1f;
        DataManager.Instance.backpackWeapons.Clear();
        GameObject root = new GameObject("ammo");
        root.SetActive(false);
        UIWeaponBulletInfo info = root.AddComponent<UIWeaponBulletInfo>();
        Wire(info, 0);
        Button add = (Button)typeof(UIWeaponBulletInfo).GetField("btnAdd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(info);
        new GameObject("video").transform.SetParent(add.transform, false);
        root.SetActive(true);
        quarolio.WeaponDefine rifle = Singleton<WeaponCenter>.Instance.weaponDic[5];

        typeof(UIWeaponBulletInfo).GetMethod("OnWeaponChange", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(info, new object[] { rifle });
        Assert.False(add.gameObject.activeSelf);
        EngineLoop.Run(40);

        Assert.Equal(30, DataManager.Instance.backpackWeapons[5].currentClip);
        Assert.Equal(0f, DataManager.Instance.mRefreshWeaponData.reAmmoTime);
        Assert.True(add.gameObject.activeSelf);
    }

    // Job 19: a weapon picked in the shop is bought with coins by the buy button, then put in use by it.
    [Fact]
    public void ShopBuysTheWeaponPickedWithCoinsThenEquipsIt()
    {
        Player.Coins = 500;
        WeaponShopPanel shop = OpenShop();
        WeaponItemUI item = ShopItem(shop, 5);

        Click(shop, "equip_purchase");

        Assert.Equal(180, Player.Coins);
        Assert.Equal(WeaponState.Own, new PlayerManager().GetCurPlayer().Weapons[5]);
        Assert.True(item.isOwend);
        Assert.True(shop.GetComponentInChildren<PurchaseSuccess>(true).gameObject.activeSelf);

        Click(shop, "equip_purchase");

        Assert.Equal(180, Player.Coins);
        Assert.Equal(5, Player.WeaponsInUse[(int)Global.WeaponType.Rifle]);
        Assert.True(item.isEquip);
    }

    // A weapon sold for dollars with too few dollars: the tip names the currency, nothing is paid or got.
    [Fact]
    public void ShopWithTooFewDollarsShowsTheTip()
    {
        Player.Dollars = 100;
        WeaponShopPanel shop = OpenShop();
        ShopItem(shop, 4);

        shop.OnEquipOrPurchase();

        PurchaseTip tip = shop.GetComponentInChildren<PurchaseTip>(true);
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("Not enough Dollar", tip.GetComponentInChildren<Text>(true).text);
        Assert.Equal(100, Player.Dollars);
        Assert.False(Player.Weapons.ContainsKey(4));
    }

    // Job 19's packs: the store answers unpaid, so the pack grants nothing; paid (the test's own answer),
    // its coins are the player's.
    [Fact]
    public void InAppPackUnpaidGrantsNothing()
    {
        GameObject root = new GameObject("iap");
        root.SetActive(false);
        IapUIController store = root.AddComponent<IapUIController>();
        Wire(store, 0);
        IapUIItemController pack = store.packCtrl_1;
        pack.rewardCoins = 1000;
        pack.getIt.SetActive(false);
        root.SetActive(true);
        EngineLoop.RunFrame();

        pack.OnClickPurchase("coins_1000");

        Assert.Equal(0, Player.Coins);
        Assert.False(pack.getIt.activeSelf);

        Billing.Store.AnswerNextPurchasePaid();
        pack.OnClickPurchase("coins_1000");

        Assert.Equal(1000, new PlayerManager().GetCurPlayer().Coins);
        Assert.True(pack.getIt.activeSelf);
    }
}
