using UnityEngine;
using TMPro;
using UnityEngine.UI;
using static Global;

/// <summary>
/// Short notice for missing currency, an unavailable ad or a running draw.
/// </summary>
public class PurchaseTip : MonoBehaviour
{
    [SerializeField]
    private Animation ani; // 0x18
    [SerializeField]
    private Text tips; // 0x20
    /// <summary>
    /// Not serialized, so both animation names start null.
    /// </summary>
    private string tipsShopAni; // 0x28
    private string tipsEnterAni; // 0x30

    private void Start()
    {
    }

    private void Update()
    {
    }

    // Shows that the balance of this currency is too small.
    public void OnCoinInsufficient(CurrencyType type)
    {
        gameObject.SetActive(true);
        tips.text = "Not enough " + type;
        ani.Play();
    }

    public void TipsOfNoAd()
    {
    }

    public void TipsOfDrawing()
    {
    }
}
