// The game menu's current choice: the challenge picked (its id is shown as the sector).
public static class GameMenuInst
{
    public static int m_iChallengelID;
}
