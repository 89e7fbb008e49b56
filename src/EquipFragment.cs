// The fragments the player collected of one equipment of a mate.
public class EquipFragment
{
    public int MateId;

    public int EquipmentId;

    public int Num;
}
