using UnityEngine;

// The panel shown before an interstitial ad (UIManager keeps the open one).
public class InterstitialEnterPanel : MonoBehaviour
{
}

// The tips panel (UIManager keeps the open one).
public class UITips : MonoBehaviour
{
}

// The kinds of item a gift pack gives in its second slot; None gives no item.
public enum UI2Tind
{
    None
}
