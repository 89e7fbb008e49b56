using UnityEngine;

// The player of the battle: its captain, the character that leads the fight.
public class Player
{
    public static GameObject Captain;
}
