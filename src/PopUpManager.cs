using UnityEngine;

// The pop-up panels of the menus: the in-app purchase shop, opened over the practice menu.
public static class PopUpManager
{
    // from tells where the shop was opened (for the statistics).
    public static void ShowIAPPanel(int from)
    {
        StatisticsUpload.Upload("OpenIAP", "PracticeMain", from.ToString());
        IapUIController shop = AWUtils.LoadPrefabFromAssetBundle("prefab/uipanel/IapPanel").GetComponent<IapUIController>();
        if (shop != null)
            shop.Show(Object.FindObjectOfType<PracticeMainPanel>());
    }
}
