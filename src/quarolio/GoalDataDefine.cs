namespace quarolio
{
    // A goal target's settings for the following camera: its size, whether it is a head and its
    // material.
    public class GoalDataDefine
    {
        public int id;
        public GoalTargetSize goalTargetSize;
        public bool isHead;
        public EnvMaterials nEnvMat;
    }
}
