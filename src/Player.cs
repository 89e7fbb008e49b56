using UnityEngine;

// The player of the battle: its captain, the character that leads the fight; and the local account with its talents.
public class Player
{
    public static GameObject Captain;

    private static readonly Player instance = new Player();

    // The device's one local account.
    public int accountID = 1;

    public static Player Instance()
    {
        return instance;
    }

    public static TalentModel Talent
    {
        get { return TalentModel.Instance; }
    }
}
