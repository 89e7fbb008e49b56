using UnityEngine;

// What the arrow and the following camera read of a target: how it takes an arrow, its goal
// settings, its material, its sensor board and the point the wind carries a shot to.
public partial class TargetObject
{
    public GameObjectType objectType;
    public int m_nGoalID;
    public EnvMaterials mat;
    public GameObject sensorBoard;
    public Vector3 m_vWindPoint;
}
