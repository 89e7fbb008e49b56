/*
 * Static helpers for UI and effects. They check a weapon's grade, show tips, and give an object
 * its own canvas. They create copies either of a prefab or of a named template under the "UIRoot"
 * object, and convert between canvas and world positions. The effect helpers place a copy under
 * the effect node or a given parent. They add an AutoDestoryEffect timed by the given duration, or
 * else by the length of the first play-once animation. GetRectangle builds corner lists in
 * perimeter order, the form IsPointInPolygon reads as a polygon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

namespace ixdato {
    public class Utils {
        // Super weapons are those of the top grade (SSS); they unlock by watching ads.
        public static bool IsSuperWeapon(int weaponId) {
            quarolio.WeaponDefine weapon = quarolio.DBManager.Instance.Tables.GetWeaponByid(weaponId);
            // An id with no weapon row returns false rather than failing.
            return weapon != null && weapon.grade == (int)global::Global.WeaponGrade.SSS;
        }

        // Shows the tip of a language id over the scene's canvas.
        public static void ShowTipPanel(int tipId) {
            Canvas canvas = Object.FindObjectOfType<Canvas>();
            // When the scene has no canvas, a null parent is passed to the tip.
            Common.ShowTips(GameLanguage.GetText(tipId.ToString()), canvas != null ? canvas.transform : null);
        }

        public static void AttachCavnvas(GameObject go, bool flag, int sortOrder = 10) {
            Canvas canvas = go.GetComponent<Canvas>();
            // A GraphicRaycaster is added only with a newly created canvas, so an existing canvas
            // keeps its own setup.
            if (canvas == null) {
                canvas = go.AddComponent<Canvas>();
                GraphicRaycaster gr = go.AddComponent<GraphicRaycaster>();
            }

            canvas.overrideSorting = flag;
            // On a nested canvas, sortingOrder takes effect only while overrideSorting is true.
            canvas.sortingOrder = sortOrder;
        }

        public static GameObject CreateGameObjectWithName( string prefabName, Transform parent, Vector3 pos = default( Vector3 ) ) {
            GameObject uiRoot = GameObject.Find( "UIRoot" );
            // The name is looked up as a child path under UIRoot; when nothing matches, the method
            // returns null and creates nothing.
            Transform uiTransform = uiRoot.transform.Find( prefabName );
            if (uiTransform == null) {
                return null;
            }
            GameObject nGo = GameObject.Instantiate( uiTransform.gameObject );
            // Position and scale are reset as local values after parenting, so the copy sits at
            // pos relative to its parent at unit scale.
            nGo.transform.SetParent( parent );
            nGo.transform.localPosition = pos;
            nGo.transform.localScale = Vector3.one;
            // The copy is activated whatever the active state of its template or prefab.
            nGo.SetActive( true );
            return nGo;
        }
        public static GameObject CreateGameObject( GameObject prefab, Transform parent, Vector3 pos = default( Vector3 ) ) {
            GameObject nGo = GameObject.Instantiate( prefab );
            nGo.transform.SetParent( parent );
            nGo.transform.localPosition = pos;
            nGo.transform.localScale = Vector3.one;
            nGo.SetActive( true );
            return nGo;
        }

        public static Vector3 Canvas2World( Canvas c, Vector3 pos ) {
            // Projects the screen point onto the canvas plane through the canvas's worldCamera.
            RectTransformUtility.ScreenPointToWorldPointInRectangle( c.transform as RectTransform, pos, c.worldCamera,  out Vector3 worldPos );
            return worldPos;
        }

        public static Vector3 World2Canvas( Canvas c, Vector3 worldPos ) {
            Vector3 viewPos =  Camera.main.WorldToViewportPoint(worldPos);
            // Gives an offset from the canvas centre in pixels, measured through Camera.main;
            // example: viewport (0.75, 0.5) on a 1080-pixel-wide canvas gives (270, 0, 0).
            return new Vector3( c.pixelRect.width * ( viewPos.x - 0.5f ),  c.pixelRect.height * ( viewPos.y - 0.5f ) , 0);
        }

        public static float GetAnimationLen( Animation anim ) {
            foreach ( AnimationState s in anim ) {
                // Looping clips are skipped; only the first state set to play once gives the
                // length, and 0 is returned when there is none.
                if ( s.wrapMode == WrapMode.Once ) {
                    return s.length;
                }
            }
            return 0f;
        }
        public static float GetAnimationLen( GameObject go ) {
            Animation anim = go.GetComponentInChildren<Animation>();
            if ( anim != null ) {
                return GetAnimationLen( anim );
            }
            return 0f;
        }
        public static void PlayEffect( GameObject effectPrefab, Vector3 pos, float durtion = 0) {
            if ( effectPrefab != null ) {
                GameObject mEffect = CreateGameObject( effectPrefab, GameRoot.Instance.effectNode, pos );
                // A positive duration wins; otherwise the animation length is used, and when that
                // is 0 no AutoDestoryEffect is added, so the effect stays in the scene.
                if (durtion > 0) {
                    mEffect.AddComponent<AutoDestoryEffect>().Durtion = durtion;
                } else {
                    durtion = GetAnimationLen( mEffect );
                    if ( durtion != 0 ) {
                        mEffect.AddComponent<AutoDestoryEffect>().Durtion = durtion;
                    }
                }
            }
        }

        public static void PlayEffect( GameObject effectPrefab, Transform effectAttach, float durtion = 0) {
            if (effectPrefab != null) {
                // A null attach point falls back to the global effect node; the effect starts at
                // the parent's local origin.
                GameObject mEffect = CreateGameObject( effectPrefab, effectAttach == null? GameRoot.Instance.effectNode : effectAttach, Vector3.zero );
                if (durtion > 0) {
                    mEffect.AddComponent<AutoDestoryEffect>().Durtion = durtion;
                } else {
                    float animLen = GetAnimationLen( mEffect );
                    if ( animLen != 0 ) {
                        mEffect.AddComponent<AutoDestoryEffect>().Durtion = animLen;
                    }
                }
            }
        }
        public static void PlayEffectWithName( string effectName, Vector3 pos, float durtion = 0) {
            // A name with no template under UIRoot yields null, and nothing is played.
            GameObject mEffect = CreateGameObjectWithName( effectName, GameRoot.Instance.effectNode, pos );
            if (mEffect != null) {
                float animLen = 0;

                if ( durtion > 0 ) {
                    animLen = durtion;
                } else {
                    animLen =  GetAnimationLen( mEffect );
                }

                if ( animLen > 0 ) {
                    mEffect.AddComponent<AutoDestoryEffect>().Durtion = animLen;
                }
            }
        }

        public static void PlayEffectWithName( string effectName, Transform effectAttach, float durtion = 0) {
            // No position is passed, so the copy takes the default zero local position.
            GameObject mEffect = CreateGameObjectWithName(effectName, effectAttach == null? GameRoot.Instance.effectNode : effectAttach);
            if ( mEffect != null ) {

                if ( durtion > 0 ) {
                    mEffect.AddComponent<AutoDestoryEffect>().Durtion = durtion;
                } else {
                     float animLen =  GetAnimationLen( mEffect );
                    if ( animLen > 0 ) {
                        mEffect.AddComponent<AutoDestoryEffect>().Durtion = animLen;
                    }
                }
            }
        }
        public static bool IsPointInPolygon( Vector3 point, List<Vector3> vertexs) {
            bool cross = false;
            // Use a "for" loop to iterate through each vertex in the `vertexs` list.
            for ( int i = 0, j = vertexs.Count - 1; i < vertexs.Count; j = i++ ) {
                // Store the vertex at index `i` in the `p1` variable.
                Vector3 p1 = vertexs[ i ];
                // Store the vertex at index `j` in the `p2` variable.
                Vector3 p2 = vertexs[ j ];

                // The half-open y test counts a vertex shared by two edges only once. Each edge
                // crossed by the ray to the point's right flips the flag, and an odd count means inside.
                if ( ( ( p2.y <= point.y && point.y < p1.y ) || ( p1.y <= point.y && point.y < p2.y ) ) && ( point.x < ( p2.x - p1.x ) * ( point.y - p1.y ) / ( p2.y - p1.y ) + p1.x ) ) {
                    // A horizontal edge has equal y at both ends and never passes the half-open
                    // test, so the division in the x test never divides by zero.
                    cross = !cross;
                }
            }

            // Example: for the square (0,0),(0,2),(2,2),(2,0) and point (1,1), only the edge at x
            // = 2 spans y = 1 to the right, giving one crossing and true; point (3,1) gets none
            // and false. An empty list also returns false.
            return cross;
        }
        public static List<Vector3> GetRectangle( Vector3 center, Vector2 centerOffset, Vector2 size ) {
            List<Vector3> result = new();
            float width = size.x / 2;
            float height = size.y / 2;


            // Example: center (0,0), offset (1,0) and size (4,2) give x from -1 to 3 and y from -1
            // to 1.
            Vector3 rightTop = center + new Vector3(  centerOffset.x + width, centerOffset.y + height ,center.z);
            Vector3 leftTop = center + new Vector3( centerOffset.x - width, centerOffset.y + height, center.z);
            Vector3 rightDown = center + new Vector3(  centerOffset.x + width, centerOffset.y - height ,center.z);
            Vector3 leftDown = center + new Vector3(  centerOffset.x - width, centerOffset.y - height ,center.z);

            // Corners are added around the perimeter, so each consecutive pair, and the last with
            // the first, forms one edge when the list is used as a polygon.
            result.Add( leftTop );
            result.Add( leftDown );
            result.Add( rightDown );
            result.Add( rightTop );

            return result;
        }

    }
}
