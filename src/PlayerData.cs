using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using UnityEngine;
using System;
using quarolio.data;

/// <summary>
/// ParseFrom builds an instance from a string; ToString gives its string form.
/// </summary>
public partial class PlayerData
{
    public PlayerInfo Info;

    // The running game's: the coins the level being entered rewards.
    public static readonly PlayerData Instance = new PlayerData();
    public int rewardCoin;

    // The mate equipment the player has, by id.
    public List<int> EquipmentState
    {
        get { return quarolio.DBManager.Instance.Tables.MateEquipment.Select(e => e.ID).Where(DataManager.Manager<EquipManager>().IsHad).ToList(); }
    }

    // The string form is the player's protobuf bytes in base64.
    public static PlayerData ParseFrom(string str)
    {
        PlayerData data = new PlayerData();
        data.Info = PlayerInfo.Parser.ParseFrom(Convert.FromBase64String(str));
        return data;
    }

    public override string ToString()
    {
        return Convert.ToBase64String(Info.ToByteArray());
    }
}
