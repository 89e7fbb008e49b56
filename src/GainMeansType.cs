// Why a prop or weapon was gained or spent.
public enum GainMeansType
{
    FIRST_LEVEL_WEAPON_GET
}
