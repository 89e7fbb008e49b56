/*
 * Shows one reward slot of a battle result. Init or SetBoxState switches on the object for a
 * reward type, State plays the reached or not-reached animation clip, and Play tweens the slot's
 * scale to 1 over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattleResultItem : MonoBehaviour
{
    [SerializeField]
    private GameObject Box;
    [SerializeField]
    private GameObject Key;
    [SerializeField]
    private GameObject Coin;
    [SerializeField]
    private Animation Anim;
    [SerializeField]
    private GameObject weapon;

    public int Index;
    private SettleRewardType ItemType;

    public void Init(int index, SettleRewardType type)
    {
        Index = index;
        ItemType = type;
        // Only the matching object is switched on, and the others are never hidden. Types outside
        // these cases turn nothing on, and all five equipment star types share the weapon object.
        switch (type)
        {
            case SettleRewardType.Begin:
                Box.SetActive(true);
                break;
            case SettleRewardType.Coin:
                Coin.SetActive(true);
                break;
            case SettleRewardType.Key:
                Key.SetActive(true);
                break;
            case SettleRewardType.EquipmentStar1:
            case SettleRewardType.EquipmentStar2:
            case SettleRewardType.EquipmentStar3:
            case SettleRewardType.EquipmentStar4:
            case SettleRewardType.EquipmentStar5:
                weapon.SetActive(true);
                break;
        }
    }
    // Shows the item of the reward at level on the progress path, complete once that level is passed.
    public void SetUIInfo(SettleRewardType type, int level, int currLevel)
    {
        Init(level, type);
        // The level doubles as Index, so with level 3 any currLevel of 3 or more counts as
        // complete.
        State(currLevel >= level);
    }

    // Shows the item as a box: state 1 for a box already reached, 0 for one still ahead.
    public void SetBoxState(int state)
    {
        Box.SetActive(true);
        State(state == 1);
    }

    public void State(bool complete)
    {
        if (complete)
        {
            Anim.Play("CNEW_on01");
        }
        else
        {
            Anim.Play("CNEW_off01");
        }
    }

    public void Play()
    {
        transform.DOScale(1, 0.5f);
    }
}
