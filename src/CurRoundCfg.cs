// The config of the round being played.
public static class CurRoundCfg
{
    public static int RoundID;
}
