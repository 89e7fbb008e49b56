// Stand-in for the Live2D Cubism SDK's rendering components (Live2D.Cubism.Rendering): the sorting order is passed to the mesh renderers, the tint is held; nothing is drawn.
using UnityEngine;

namespace Live2D.Cubism.Rendering
{
    public enum CubismSortingMode
    {
        BackToFrontOrder
    }

    public class CubismRenderer : MonoBehaviour
    {
        public Color Color = Color.white;

        public MeshRenderer MeshRenderer
        {
            get
            {
                MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
                if (meshRenderer == null)
                {
                    meshRenderer = gameObject.AddComponent<MeshRenderer>();
                }
                return meshRenderer;
            }
        }
    }

    public class CubismRenderController : MonoBehaviour
    {
        private int sortingOrder;

        public CubismSortingMode SortingMode { get; set; }

        public int SortingOrder
        {
            get
            {
                return sortingOrder;
            }
            set
            {
                sortingOrder = value;
                CubismRenderer[] renderers = GetComponentsInChildren<CubismRenderer>();
                for (int i = 0; i < renderers.Length; i++)
                {
                    // The offset is each renderer's place in GetComponentsInChildren order, and
                    // SortingMode is never read, unlike the Cubism SDK, where the sorting mode
                    // decides how renderers are ordered.
                    renderers[i].MeshRenderer.sortingOrder = value + i;
                }
            }
        }
    }
}
