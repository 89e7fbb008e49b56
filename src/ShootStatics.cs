// The shooting figures of the running round: score, shots, the score of a head shot, critical
// hits in a row, the magic items forbidden and the window of the fire animation (browing).
public static class ShootStatics
{
    public static uint Score;
    public static int ShootTimes;
    public static int HeadShotScore;
    public static int CriticalTimes;
    public static bool MagicForbit;
    public static bool BROWING;
    public static float BROWING_CD;

    public static void SetScoreZero()
    {
        Score = 0;
    }

    public static void AddScore(uint score)
    {
        Score += score;
    }

    public static void RefreshMagicForbit()
    {
        MagicForbit = false;
    }

    // One more critical hit in a row, or none when the row breaks.
    public static void SetCriticalTimes(bool critical)
    {
        CriticalTimes = critical ? CriticalTimes + 1 : 0;
    }
}
