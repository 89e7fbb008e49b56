// The kinds of ribbon (interactive) ad: the one shown on a victory.
public enum YS_CaiDaiType
{
    Victory = 1
}
