/*
 * Adapts the shared dynamic scroll view to this layout by overriding how it reads scroll position,
 * content size, viewport size and item size. Awake copies the item size into the content's grid
 * cell height before the base class initialises, so cells match the item height.
 */
namespace Velvero {
    using UnityEngine;
    
    [AddComponentMenu( "Layout/Dynamic HScrollView", 2 )]
    public class DynamicHScrollView : DynamicScrollView {
        protected override float contentAnchoredPosition {
            // The getter negates the vertical anchored position and the setter writes y as -value,
            // so a value read back equals the one set; the setter also forces x to 0.
            get { return -this.content.anchoredPosition.y; }
            set { this.content.anchoredPosition = new Vector2( 0.0f, -value ); }
        }

        protected override float contentSize {
            get { return this.content.rect.width; }
        }

        protected override float viewportSize {
            get { return this.viewport.rect.height; }
        }

        protected override float itemSize {
            // With pooling the height comes from prefabSize; otherwise it is read from the first
            // prefab entry, which must exist.
            get { return this.usePool ? this.prefabSize.y : this.itemPrefabDataList[0].tr.sizeDelta.y; }
        }

        public override void init() {
            base.init();
        }

        protected override void Awake() {
            DynamicGridLayout grid = content.GetComponent<DynamicGridLayout>();
            if( grid ) {
                // Only the cell height changes; the existing cell width is kept.
                grid.cellSize = new Vector2( grid.cellSize.x, this.itemSize );
            }

            base.Awake();
        }

        protected override void Start() {
            base.Start();
        }
    }
}
