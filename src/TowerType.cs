// The tower a battle belongs to, if any.
public enum TowerType
{
    NoneTower,
    DailyTower
}
