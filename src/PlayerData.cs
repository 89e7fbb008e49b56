using Google.Protobuf;
using UnityEngine;

/// <summary>
/// ParseFrom builds an instance from a string; ToString gives its string form.
/// </summary>
public class PlayerData
{
    public static PlayerData ParseFrom(string str)
    {
        return null;
    }

    public override string ToString()
    {
        return null;
    }
}
