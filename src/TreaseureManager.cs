/*
 * Loads the treasure box definitions once, brings each box's saved star and crown flags in line
 * with the guns the player owns, and totals stars and crowns. Init fills treasureList and rewrites
 * the flags, then CaculateCount reads those same flags, so the counts follow the rewritten state.
 * IsCollectComplete, IsMissingWeapon and IsOwnWeapon together decide whether every weapon reward
 * of a box is owned. GetFirstTreasure reorders treasureList in place and returns the first box
 * with a flag still unset.
 */
using ixdato;
using AW.Game;
using quarolio;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TreaseureManager : IxdatoSingleton<TreaseureManager>
{
    /// <summary>
    /// Null until Init runs; Init does its work only while this is null, so a second call changes
    /// neither the flags nor the counts.
    /// </summary>
    public List<TreasureBoxDefine> treasureList;

    /// <summary>
    /// Grows by 3 for each complete box with its star flag set and by 1 for each incomplete one;
    /// CurCrownCount works the same with the crown flag.
    /// </summary>
    public int CurStarCount { get; private set; }

    public int CurCrownCount { get; private set; }

    public int AllStarCount { get; private set; }

    public int AllCrownCount { get; private set; }

    public void Init()
    {
        if (this.treasureList == null)
        {
            this.treasureList = TreasureBoxDefine.GetList();
            for (int i = 0; i < this.treasureList.Count; i++)
            {
                int id = this.treasureList[i].id;
                // True is passed as the default, so a box with no saved flag is handled like one
                // set to true; any flag read as true ends true only when all of the box's weapons
                // are owned, otherwise false.
                if (PlayerPrefsManager.GetBool("getStarReward" + id, true))
                {
                    PlayerPrefsManager.SetBool("getStarReward" + id, false);
                    if (this.IsCollectComplete(id))
                    {
                        PlayerPrefsManager.SetBool("getStarReward" + id, true);
                    }
                    else
                    {
                        PlayerPrefsManager.SetBool("getStarReward" + id, false);
                    }
                }
                if (PlayerPrefsManager.GetBool("getCrownReward" + id, true))
                {
                    PlayerPrefsManager.SetBool("getCrownReward" + id, false);
                    if (this.IsCollectComplete(id))
                    {
                        PlayerPrefsManager.SetBool("getCrownReward" + id, true);
                    }
                    else
                    {
                        PlayerPrefsManager.SetBool("getCrownReward" + id, false);
                    }
                }
            }
            PlayerPrefsManager.Save();
            this.CaculateCount();
        }
    }

    private bool IsCollectComplete(int id)
    {
        // A box id not in the list, or a box with no rewards, counts as complete.
        TreasureBoxDefine treasureBoxDefine = this.treasureList.FirstOrDefault((TreasureBoxDefine item) => item.id == id);
        if (treasureBoxDefine != null)
        {
            for (int i = 0; i < treasureBoxDefine.rewardArray.Length; i++)
            {
                if (this.IsMissingWeapon(treasureBoxDefine.rewardArray[i]))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // A reward above 5 is a weapon; missing while the player does not own it.
    private bool IsMissingWeapon(int reward)
    {
        return reward > 5 && !this.IsOwnWeapon(reward);
    }

    private bool IsOwnWeapon(int weaponID)
    {
        List<int> list = GameData.Instance.PlayerProp.GunStatusData.MyGuns;
        for (int i = 0; i < list.Count; i++)
        {
            // Guns match by ID divided by 100000: weapon 300005 counts as owned when the player
            // has gun 300012, since both give 3.
            if (list[i] / 100000 == weaponID / 100000)
            {
                return true;
            }
        }
        return false;
    }

    public static int CompareGun(TreasureBoxDefine a, TreasureBoxDefine b)
    {
        return a.id - b.id;
    }

    public TreasureBoxDefine GetFirstTreasure()
    {
        // Walks both reward arrays position by position: at the first position where only one box
        // misses a weapon, that box sorts first; where both miss, or none differ, the lower id
        // wins. Example: a = [1, 600001] and b = [1, 700001] with only 700001 owned puts a first.
        this.treasureList.Sort(delegate (TreasureBoxDefine a, TreasureBoxDefine b)
        {
            int i = 0;
            while (i < a.rewardArray.Length)
            {
                if (this.IsMissingWeapon(a.rewardArray[i]))
                {
                    if (!this.IsMissingWeapon(b.rewardArray[i]))
                    {
                        return -1;
                    }
                    return a.id.CompareTo(b.id);
                }
                else
                {
                    if (this.IsMissingWeapon(b.rewardArray[i]))
                    {
                        return 1;
                    }
                    i++;
                    continue;
                }
            }
            return a.id.CompareTo(b.id);
        });
        // Returns the first box whose star or crown is not claimed yet. Returns null when every
        // box is claimed.
        for (int i = 0; i < this.treasureList.Count; i++)
        {
            if (!PlayerPrefsManager.GetBool("getStarReward" + this.treasureList[i].id, false))
            {
                return this.treasureList[i];
            }
            if (!PlayerPrefsManager.GetBool("getCrownReward" + this.treasureList[i].id, false))
            {
                return this.treasureList[i];
            }
        }
        return null;
    }

    private void CaculateCount()
    {
        for (int i = 0; i < this.treasureList.Count; i++)
        {
            int id = this.treasureList[i].id;
            // Example: a complete box with both flags set adds 3 stars and 3 crowns, an incomplete
            // box with only its star flag adds 1 star; the All totals rise by 3 each either way.
            if (this.IsCollectComplete(id))
            {
                if (PlayerPrefsManager.GetBool("getStarReward" + id, false))
                {
                    this.CurStarCount += 3;
                }
                if (PlayerPrefsManager.GetBool("getCrownReward" + id, false))
                {
                    this.CurCrownCount += 3;
                }
            }
            else
            {
                if (PlayerPrefsManager.GetBool("getStarReward" + id, false))
                {
                    this.CurStarCount++;
                }
                if (PlayerPrefsManager.GetBool("getCrownReward" + id, false))
                {
                    this.CurCrownCount++;
                }
            }
            this.AllStarCount += 3;
            this.AllCrownCount += 3;
        }
    }
}
