// How the equipment pages show a had piece: 0 on both pages, 1 on the equipment page only.
public class EquipmentModel : Singleton<EquipmentModel>
{
    public int equipState;
}
