// Stand-in for UnityEngine's renderers (engine not available): they hold their materials, sprite and sorting; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] materials = new Material[0];
        bool instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// Built from the transform's position and lossyScale, unlike Unity, which bounds the
        /// rendered geometry in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

        public Material sharedMaterial
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])materials.Clone(); }
            set
            {
                materials = value != null ? (Material[])value.Clone() : new Material[0];
                instanced = false;
            }
        }

        public Material material
        {
            get
            {
                if (!instanced)
                {
                    Material from = sharedMaterial;
                    Material copy = from != null ? new Material(from) : new Material();
                    copy.name = (from != null ? from.name : "Default-Material") + " (Instance)";
                    sharedMaterial = copy;
                    instanced = true;
                }
                return materials[0];
            }
            set
            {
                sharedMaterial = value;
                instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        /// <summary>
        /// Copies only the shared mesh's vertices and UVs, unlike Unity, which bakes the current
        /// skinned pose.
        /// </summary>
        public void BakeMesh(Mesh mesh)
        {
            if (sharedMesh != null)
            {
                mesh.SetVertices(new System.Collections.Generic.List<Vector3>(sharedMesh.vertices));
                mesh.SetUVs(0, new System.Collections.Generic.List<Vector2>(sharedMesh.uv));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }
}
