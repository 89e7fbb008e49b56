// The kinds of meta game: a normal level, or a bonus stage (which records no stars).
public enum MetaGameType
{
    Normal,
    BonusStage
}
