using System;
using System.Linq;
using System.Reflection;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The backpack, the weapon shop and the in-app packs.
public class BackpackAndShopTests : EngineTest
{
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
    private static BackpackPanelMgr OpenBackpack(int coins, bool ammoPanel = false)
    {
        Player.Coins = coins;
        GameObject cam = new GameObject("UICamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        GameObject prefab = Resources.Load<GameObject>("UI/BackpackItemUI");
        if (prefab.GetComponent<BackpackItemUI>() == null)
            Wire(prefab.AddComponent<BackpackItemUI>(), 1);
        GameObject root = new GameObject("Backpack");
        root.SetActive(false);
        BackpackPanelMgr backpack = root.AddComponent<BackpackPanelMgr>();
        Wire(backpack, 0);
        Child<PurchaseSuccess>(root, false);
        Child<PurchaseTip>(root, false);
        if (ammoPanel)
            new GameObject("video").transform.SetParent(Child<UIWeaponBulletInfo>(root, true).transform.Find("btnAdd"), false);
        root.SetActive(true);
        EngineLoop.RunFrame();
        return backpack;
    }

    // The shop as its scene holds it: the item prefab, the type manager's content with one child
    // per type, the purchase panel and coin tip; its first frame builds the rifles.
    private static WeaponShopPanel OpenShop()
    {
        GameObject prefab = Resources.Load<GameObject>("UI/WeaponItemUI");
        prefab.AddComponent<Button>();
        Wire(prefab.AddComponent<WeaponItemUI>(), 1);
        GameObject root = new GameObject("WeaponShop");
        root.SetActive(false);
        WeaponShopPanel shop = root.AddComponent<WeaponShopPanel>();
        Wire(shop, 0);
        Transform content = Field<RectTransform>(Manager(shop), "content");
        foreach (Global.WeaponType type in new[] { Global.WeaponType.RIFLE, Global.WeaponType.SHOTGUN })
            new GameObject(type.ToString()).transform.SetParent(content, false);
        Child<PurchaseSuccess>(root, false);
        Child<PurchaseTip>(root, false);
        root.SetActive(true);
        EngineLoop.RunFrame();
        return shop;
    }

    private static WeaponTypeManager Manager(WeaponShopPanel shop) => shop.GetComponentInChildren<WeaponTypeManager>(true);

    private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);

    // The backpack opens on the rifles with the common one in use; the 320-coin rifle is bought
    // with 500 coins (180 left, owned, saved); its item then offers equip, and a tap puts it in use.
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
        Assert.False(Field<GameObject>(rifle, "go_Puechase").activeSelf);
        Assert.True(Field<GameObject>(rifle, "go_Equip").activeSelf);

        Click(rifle, "btn_Equip");

        Assert.Equal(180, Player.Coins);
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

    // The backpack's ad button: the ad watched, the backpack gives the item's weapon (saved) and shows it;
    // its panel closed, the backpack goes on.
    [Fact]
    public void BackpackAdButtonGivesTheWeaponAfterTheAd()
    {
        BackpackPanelMgr backpack = OpenBackpack(0);
        PurchaseSuccess shown = backpack.GetComponentInChildren<PurchaseSuccess>(true);

        Click(backpack.itemDic[0], "btn_ByAd");

        Assert.Equal(WeaponState.Own, new PlayerManager().GetCurPlayer().Weapons[0]);
        Assert.Equal("Rifle", Field<Text>(shown, "weaponName").text);
        EngineLoop.RunFrame();
        Click(shown, "btnClose");
        Assert.False(shown.gameObject.activeSelf);
        Assert.Equal(0, Player.Coins);
    }

    // The backpack's ammo: the backpack shows the saved bullets of the weapon chosen (the carbine in use),
    // and, opened again, the bullets saved since; an empty clip shows the add button.
    [Fact]
    public void BackpackShowsTheSavedBullets()
    {
        Player.WeaponsBullets[6] = 12;
        BackpackPanelMgr backpack = OpenBackpack(0, true);
        Assert.Equal("12", Field<Text>(backpack.GetComponentInChildren<UIWeaponBulletInfo>(), "curBullets").text);

        Player.WeaponsBullets[6] = 32;
        DataManager.Manager<PlayerManager>().Save();
        backpack = OpenBackpack(0, true);

        Assert.Equal("32", Field<Text>(backpack.GetComponentInChildren<UIWeaponBulletInfo>(), "curBullets").text);

        Player.WeaponsBullets[6] = 0;
        DataManager.Manager<PlayerManager>().Save();
        backpack = OpenBackpack(0, true);
        Assert.Equal("0", Field<Text>(backpack.GetComponentInChildren<UIWeaponBulletInfo>(), "curBullets").text);
        Assert.True(Field<Button>(backpack.GetComponentInChildren<UIWeaponBulletInfo>(), "btnAdd").gameObject.activeSelf);
    }

    // The shotgun tab lists the shotgun the player has, in use and on show; the rifle tab the rifles again. The UI
    // camera keeps the height it took with the first model shown.
    [Fact]
    public void BackpackShotgunTabListsTheOwnedShotgun()
    {
        Player.Weapons[4] = WeaponState.Own;
        BackpackPanelMgr backpack = OpenBackpack(0);
        Transform cam = UICamera.Instance.mCamera.transform;
        float height = cam.localPosition.y;

        Click(backpack, "btn_Shotgun");
        EngineLoop.RunFrame();

        Assert.Equal(new[] { 4 }, backpack.itemDic.Keys);
        Assert.True(backpack.itemDic[4].isCurrent);
        Assert.Same(backpack.itemDic[4], backpack.preItem);
        Assert.Equal("Shotgun", Field<Text>(backpack, "curWeaponName").text);
        Assert.Single(backpack.GetComponentsInChildren<BackpackItemUI>());

        Click(backpack, "btn_Riflt");

        Assert.Equal(new[] { 0, 5, 6 }, backpack.itemDic.Keys.OrderBy(id => id));
        Assert.Equal("Carbine", Field<Text>(backpack, "curWeaponName").text);
        Click(backpack.itemDic[5], "btn_Select");
        Assert.Equal(height, cam.localPosition.y);
    }

    // The shop opens with its rifles, names and prices; one picked is bought with coins by
    // the buy button, then put in use by it; the back button leaves the shop.
    [Fact]
    public void ShopBuysTheWeaponPickedWithCoinsThenEquipsIt()
    {
        Player.Coins = 500;
        WeaponShopPanel shop = OpenShop();
        WeaponItemUI item = Manager(shop).itemDic[5];
        Assert.Equal(new[] { 0, 5, 6 }, Manager(shop).itemDic.Keys.OrderBy(id => id));
        Assert.Equal("Assault Rifle", Field<Text>(item, "weaponName").text);
        Assert.Equal("320", Field<Text>(item, "weaponPriceTxt").text);
        Assert.True(Field<GameObject>(Manager(shop).itemDic[6], "equip").activeSelf);

        item.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Assault Rifle", Field<Text>(shop, "currChioseWeapon").text);
        Assert.Equal("4", Field<Text>(shop, "bulletSpeedRatioText").text);
        Click(shop, "equip_purchase");

        Assert.Equal(180, Player.Coins);
        Assert.Equal(WeaponState.Own, new PlayerManager().GetCurPlayer().Weapons[5]);
        Assert.True(item.isOwend);
        Assert.True(shop.GetComponentInChildren<PurchaseSuccess>(true).gameObject.activeSelf);

        Click(shop, "equip_purchase");

        Assert.Equal(180, Player.Coins);
        Assert.Equal(5, Player.WeaponsInUse[(int)Global.WeaponType.Rifle]);
        Assert.True(item.isEquip);

        Click(shop, "btn_Back");
        Assert.False(shop.gameObject.activeSelf);
    }

    // A weapon sold for dollars with too few dollars: the tip names the currency, nothing is paid or got.
    [Fact]
    public void ShopWithTooFewDollarsShowsTheTip()
    {
        Player.Dollars = 100;
        WeaponShopPanel shop = OpenShop();
        Click(Manager(shop), "btn_Shotgun");
        Manager(shop).itemDic[4].GetComponent<Button>().onClick.Invoke();

        Click(shop, "equip_purchase");

        PurchaseTip tip = shop.GetComponentInChildren<PurchaseTip>(true);
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("Not enough Dollar", tip.GetComponentInChildren<Text>(true).text);
        Assert.Equal(100, Player.Dollars);
        Assert.False(Player.Weapons.ContainsKey(4));
    }

    // The shop's packs: the store answers unpaid, so the pack grants nothing; paid (the test's own answer),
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
        pack.rewardID = 1;
        pack.mIapCtrl = store;
        pack.getIt.SetActive(false);
        root.SetActive(true);
        EngineLoop.RunFrame();

        pack.btnPurchase.onClick.Invoke();

        Assert.Equal(0, Player.Coins);
        Assert.False(pack.getIt.activeSelf);

        Billing.Store.AnswerNextPurchasePaid();
        pack.btnPurchase.onClick.Invoke();

        Assert.Equal(1000, new PlayerManager().GetCurPlayer().Coins);
        Assert.True(pack.getIt.activeSelf);
    }
}
