// The game menu's current choice: the level entered (shown as the sector, edited by the level tool).
public static class GameMenuInst
{
    public static int m_iChallengelID;
}
