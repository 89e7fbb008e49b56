// Field names the shooter treats specially, and the wind-zone radii of each field.
public static class Constants
{
    public const string GUAN_YU_FOREST_NAME1 = "GuanYu_Forest1";
    public const string GUAN_YU_FOREST_NAME2 = "GuanYu_Forest2";
    public const string GUAN_YU_FOREST_NAME3 = "GuanYu_Forest3";
    public const string GUAN_YU_FIELD_NAME1 = "GuanYu_Field1";
    public const string MF_ARCADE_FIELD_NAME1 = "MF_Arcade_Field1";
    public const string HUANGZHONG_FIELD_NAME2 = "HuangZhong_Field2";
    public const string HUANYINGXIONG_FIELD_NAME = "HuanYingXiong_Field";
    public const string PLAY_SCENE_NAME_CJ = "CJ";
    public const string PLAY_SCENE_NAME_WL = "WL";
    public const string PLAY_SCENE_NAME_SK = "SK";

    // A shot whose final usage time reaches this was drawn to full power.
    public const float MAX_BACKFORCE_POWER = 1f;

    // Radii of the wind zones a shot is tested against: default, (unused), forest outer, forest inner.
    public static float[] getWindSectors(string fieldName)
    {
        if (fieldName.StartsWith("GuanYu_Forest"))
        {
            return new float[] { 1f, 1f, 2f, 0.5f };
        }
        return new float[] { 1f, 1f, 1f, 1f };
    }
}
