// One piece of a fence around a target: the target row it is built from and its layer.
public class gem2fix_barrier
{
    public int targetId;
    public int layer;
}
