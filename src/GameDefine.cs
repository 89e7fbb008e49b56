// The game's mode names as the challenge files give them: the base mode (common or practice) and the sub-mode.
public static class GameDefine
{
    public enum GameModeType
    {
        START_COMMON,
        START_PRACTICE,
        S_PLAY_SP,
        S_PLAY_MP,
        PD_PLAY_RUSH,
        PD_PLAY_MELEE_WEAPON,
        PD_PLAY_JUMP,
        PD_PLAY_RANGE_JUMP
    }
}
