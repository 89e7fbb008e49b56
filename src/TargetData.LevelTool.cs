using UnityEngine;

// A target's physics values as the level-design tool (CameraMoveController) edits and saves them: its id and group,
// its size, its rigid body, and the limits of its four sides (a side's type 0 sets no limit).
public partial class TargetData
{
    public int id;
    public int TargetGroupID;
    public float width_x;
    public float height_y;
    public int rigibodyShape;
    public float rigibodyMass, rigibodyFriction, rigibodyElasticity, rigibodyLinearDamping, rigibodyAngularDamping;
    public bool rigibodyUseGravity, rigibodyangularVelocity;
    public int repeatColliderId;
    public float repeatDistance;
    public int leftconstraintType, upconstraintType, downconstraintType, rightconstraintType;
    public float leftconstraintMinX, leftconstraintMaxX, leftconstraintMinY, leftconstraintMaxY, leftconstraintMinZ, leftconstraintMaxZ;
    public float upconstraintMinX, upconstraintMaxX, upconstraintMinY, upconstraintMaxY, upconstraintMinZ, upconstraintMaxZ;
    public float downconstraintMinX, downconstraintMaxX, downconstraintMinY, downconstraintMaxY, downconstraintMinZ, downconstraintMaxZ;
    public float rightconstraintMinX, rightconstraintMaxX, rightconstraintMinY, rightconstraintMaxY, rightconstraintMinZ, rightconstraintMaxZ;

    // Puts the target back inside the limits of each side that has one.
    public void resetConstraints()
    {
        Vector3 p = transform.localPosition;
        p = Limit(p, leftconstraintType, leftconstraintMinX, leftconstraintMaxX, leftconstraintMinY, leftconstraintMaxY, leftconstraintMinZ, leftconstraintMaxZ);
        p = Limit(p, upconstraintType, upconstraintMinX, upconstraintMaxX, upconstraintMinY, upconstraintMaxY, upconstraintMinZ, upconstraintMaxZ);
        p = Limit(p, downconstraintType, downconstraintMinX, downconstraintMaxX, downconstraintMinY, downconstraintMaxY, downconstraintMinZ, downconstraintMaxZ);
        p = Limit(p, rightconstraintType, rightconstraintMinX, rightconstraintMaxX, rightconstraintMinY, rightconstraintMaxY, rightconstraintMinZ, rightconstraintMaxZ);
        transform.localPosition = p;
    }

    private static Vector3 Limit(Vector3 p, int type, float minX, float maxX, float minY, float maxY, float minZ, float maxZ)
    {
        return type == 0 ? p : new Vector3(Mathf.Clamp(p.x, minX, maxX), Mathf.Clamp(p.y, minY, maxY), Mathf.Clamp(p.z, minZ, maxZ));
    }
}
