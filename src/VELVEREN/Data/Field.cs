using quarolio;

namespace VELVEREN.Data
{
    // A shooting field: its table row and its shape's resource and ambient sound.
    public class Field
    {
        public int id;
        public string resourceName;
        public string sound;

        public Field(int fieldId)
        {
            TableData tables = DBManager.Instance.Tables;
            FieldShapeDataDefine shape = tables.GetFieldShapeDataByID(tables.GetFieldDataByID(fieldId).FieldShapeID);
            id = fieldId;
            resourceName = shape.ResourceName;
            sound = shape.EnvSoundName;
        }
    }
}
