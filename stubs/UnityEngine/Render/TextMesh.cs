// Stand-in for UnityEngine's TextMesh and Font (engine not available): the font is held; nothing is drawn.
namespace UnityEngine
{
    public class Font : Object
    {
    }

    public class TextMesh : Component
    {
        public Font font { get; set; }
    }
}
