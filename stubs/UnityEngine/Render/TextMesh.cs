// Stand-in for UnityEngine's TextMesh and Font (engine not available): the text and font are held; nothing is drawn.
namespace UnityEngine
{
    public class Font : Object
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Font font { get; set; }
    }
}
