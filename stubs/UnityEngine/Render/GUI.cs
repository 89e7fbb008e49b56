// Stand-in for UnityEngine's immediate-mode GUI (engine not available): nothing is drawn and nothing is pressed.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>
        /// Button and RepeatButton always return false here, because no input is read, unlike
        /// Unity, where they return true when pressed.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            return false;
        }

        public static bool RepeatButton(Rect position, string text, GUIStyle style = null)
        {
            return false;
        }

        public static void Box(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style = null)
        {
        }

        public static string TextField(Rect position, string text, GUIStyle style = null)
        {
            return text;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void Label(string text, GUIStyle style)
        {
        }

        public static void EndArea()
        {
        }
    }
}
