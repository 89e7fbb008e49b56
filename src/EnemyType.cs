// The kind of a target node; 0 is an ordinary enemy.
public enum EnemyType
{
    NORMAL = 0,
    BOSS = 1,
}
