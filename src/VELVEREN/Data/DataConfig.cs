namespace VELVEREN.Data
{
    // Level numbers: a level's place on the map, counted from the map's first level.
    public static class DataConfig
    {
        public static int ToRelativedLevel(int level)
        {
            return level - GlobalValues.Instance.GetGame().SceneRange[0];
        }
    }
}
