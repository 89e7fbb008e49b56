using UnityEngine;
using UnityEngine.UI;

public class AdExhibitionUI : MonoBehaviour
{
    public Image AdBgImg;
    
    public void OnShowBanner(float height) {
        RectTransform adBgRect = AdBgImg.GetComponent<RectTransform>();
        adBgRect.sizeDelta = new Vector2(adBgRect.sizeDelta.x, height);
#if !UNITY_EDITOR
        AdPlugin.Banner.instance.Show();
#endif
    }
}
