using System.Collections;
using quarolio;
using UnityEngine;

// The flights of the got items: their icons and quality, the start of the flights, the stop of
// each item where it landed, and the weapon's own flight.
public partial class UIGetTips
{
    public class GetItemData
    {
        public int quality;
    }

    private Sprite GetWeaponEquipmentOIcon(UIGetItem.ItemEntry entry)
    {
        return GetWeaponIcon(entry.iTemId);
    }

    // An item's quality: the grade of the weapon of its id (0 for others).
    private GetItemData GetWeaponEquipmentOItem(UIGetItem.ItemEntry entry)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(entry.iTemId);
        return new GetItemData { quality = weapon != null ? weapon.grade : 0 };
    }

    // Starts every flight together, a moment after the icons are made.
    private IEnumerator Action()
    {
        yield return new WaitForSeconds(0.1f);
        System.Action flights = OnComplete;
        OnComplete = null;
        flights();
    }

    // Keeps a landed item where it landed a moment, then hides it.
    private IEnumerator SetPosition(GameObject item, Vector2 landed)
    {
        item.GetComponent<RectTransform>().anchoredPosition = landed;
        yield return new WaitForSeconds(0.5f);
        item.SetActive(false);
    }

    // Shows the weapon got and flies it to its place.
    private IEnumerator delayMethod(float delay, UIGetItem item)
    {
        yield return new WaitForSeconds(delay);
        goWeapon.GetComponent<UnityEngine.UI.Image>().sprite = GetWeaponIcon(item.itemId);
        goWeapon.SetActive(true);
        LeanTween.move(goWeapon, weaponEndPos.position, 0.3f);
    }
}
