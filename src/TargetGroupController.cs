// The targets of the level as a group: whether their zone-2 (shielded) animation is playing.
public class TargetGroupController
{
    public static readonly TargetGroupController instance = new TargetGroupController();
    public bool isPlayZ2Animation;
}
