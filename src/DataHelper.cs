// Holds the rewards of the settlement being shown, for the screens that count them up.
public static class DataHelper
{
    public static MutiRewardDatas CurRewardDatas;

    public static void UpdateMutiRewardDatas(MutiRewardDatas datas)
    {
        CurRewardDatas = datas;
    }
}
