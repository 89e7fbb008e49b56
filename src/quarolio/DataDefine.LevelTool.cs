namespace quarolio
{
    // A target row's rigid-body values as the level-design tool (CameraMoveController) saves them; flags as 0 or 1.
    public partial class TargetDataDefine
    {
        public int id => ID;
        public int bodyShape;
        public float bodyMass;
        public float bodyFriction;
        public float bodyElasticity;
        public float bodyLinearDamping;
        public float bodyAngularDamping;
        public int bodyGravity;
        public int bodyAngularVelocity;
    }

    // A target group row as the level-design tool lays it out: its object name and its walls' positions.
    public partial class TargetGroupDefine
    {
        public int id => ID;
        public string name;
        public float fLeftWallPos;
        public float fUpWallPos;
        public float fDownWallPos;
        public float fRightWallPos;

        public static TargetGroupDefine Get(int id)
        {
            return DBManager.Instance.GetConfigById<TargetGroupDefine>(id);
        }
    }

    // The level's target group ids, ';' between them ("3;7").
    public partial class LevelDefine
    {
        public string xyTarget;
    }
}
