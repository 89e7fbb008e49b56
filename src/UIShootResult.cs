using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the result banner's references: plain and _cn sprites, achievement images, texts and the
/// animation.
/// </summary>
public class UIShootResult : MonoBehaviour
{

    [SerializeField]
    private Animation animCtrl;

    [SerializeField]
    private Text txt_Result_Common;

    [SerializeField]
    private Sprite great;

    [SerializeField]
    private Sprite great_cn;

    [SerializeField]
    private Sprite Wonderful;

    [SerializeField]
    private Sprite Wonderful_cn;

    [SerializeField]
    private Sprite perfect;

    [SerializeField]
    private Sprite perfect_cn;

    [SerializeField]
    private Image achievement;

    [SerializeField]
    private Image achievementNew;

    [SerializeField]
    private GameObject common;

    [SerializeField]
    private GameObject combo;

    [SerializeField]
    private Text comboCount;

    [SerializeField]
    private Text comboScore;

    [SerializeField]
    private Text txt_Miss_Result;

    public float ShowRingNum(int num, int countOfHit, bool isMakeAchievement, Global.WeaponType type)
    {
        return 1.0f;
    }

    public float showMiss()
    {
        return 1.0f;
    }
}
