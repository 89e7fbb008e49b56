using UnityEngine;

namespace EditorMode
{
    // Whether the game runs inside the editor (mouse input) rather than on a device (touches).
    public static class UnityEditorMode
    {
        public static bool IsActived
        {
            get { return Application.isEditor; }
        }
    }
}
