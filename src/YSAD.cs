// The YS ad SDK's switches: the interactive-ad modules.
public static class YSAD
{
    public enum YSAdModuleSwitch
    {
        HU_DONG_CAI_DAI_SCORE_CHANGE
    }
}
