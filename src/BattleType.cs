// Level types of a challenge; OnlyHead levels count head shots only.
public enum BattleType
{
    Normal,
    OnlyHead
}
