// Stand-in for UnityEngine's Light, RenderSettings and GL (engine not available): values are held; nothing is lit or drawn.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class GL
    {
        public static bool invertY { get; set; }
        public static bool sRGBWrite { get; set; }
    }
}
