using System.Collections.Generic;
using quarolio;

// The loaded config tables as the slot machine reads them.
public class FileLoadConfig
{
    public static readonly FileLoadConfig mInstance = new FileLoadConfig();

    public List<MateEquipmentDefine> m_EquipDefineList
    {
        get { return DBManager.Instance.Tables.MateEquipment; }
    }
}
