namespace quarolio
{
    // The sound played when a shot lands on a material.
    public class AudioDataDefine
    {
        public int id;
    }
}
