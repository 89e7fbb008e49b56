using UnityEngine;

namespace VELVEREN.Data
{
    // The field being played in, and the dungeon cell it belongs to.
    public class EnvironmentManager : Singleton<EnvironmentManager>
    {
        public int dungonCellIndex;
        public Field curField;
        public GameObject fieldObject;

        // Makes the field current; with load, its scenery is put in the scene in place of the last.
        public Field getField(int fieldId, bool load)
        {
            curField = new Field(fieldId);
            if (load)
            {
                if (fieldObject != null)
                {
                    Object.Destroy(fieldObject);
                }
                fieldObject = Object.Instantiate(Resources.Load<GameObject>(curField.resourceName));
            }
            return curField;
        }
    }
}
