// The scenes a level is played in: the general one, its second variant, or the stage's own background.
public enum GameSceneType
{
    Normal,
    Normal2,
    StageBg
}
