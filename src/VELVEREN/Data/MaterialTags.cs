/*
 * Maps a surface material to the tags that mark it, so one material can match several tag
 * spellings.
 */
namespace VELVEREN.Data
{
    // The object tags that mark each surface material.
    public static class MaterialTags
    {
        public static string[] getMaterialTag(EnvMaterials material)
        {
            switch (material)
            {
                case EnvMaterials.wood:
                case EnvMaterials.wood_medium:
                case EnvMaterials.wood_big:
                    // All three wood sizes carry their own name plus the shared Wood tag, e.g.
                    // wood_big gives wood_big and Wood.
                    return new[] { material.ToString(), "Wood" };
                case EnvMaterials.metal:
                    return new[] { "metal", "Metal", "Iron" };
                default:
                    return new[] { material.ToString() };
            }
        }
    }
}
