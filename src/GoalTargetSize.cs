// How big a goal target is; the camera follows a shot all the way from Small up.
public enum GoalTargetSize
{
    Tiny,
    Small,
    Normal,
    Big
}
