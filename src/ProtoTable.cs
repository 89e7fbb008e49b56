// Tables shared with the server: the effect table's team layers (as layer masks).
public static class ProtoTable
{
    public static class EffectTable
    {
        public enum eTeam
        {
            LAYER_MONSTER = 1 << 10,
        }
    }
}
