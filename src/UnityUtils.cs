/*
 * Static helpers for Unity scenes, covering four groups of work. UI hit tests cast a pointer or
 * touch position through the event system, or through one canvas's raycaster, and inspect the
 * first hit. Transform searches walk children either one level deep or recursively. The string
 * helpers cut asset names and vectors out of separator-delimited text. The sizing helpers write
 * RectTransform sizeDelta, and the GameObject overloads fall back to a SpriteRenderer's size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Velvero;

public class UnityUtils 
{
    /// <summary>
    /// True when the raycast at the mouse position hits anything whose first result is not tagged
    /// exceptTag. An empty or null exceptTag lets any hit count.
    /// </summary>
    public static bool IsPointerOverUIObject(string exceptTag = "") {
        PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
        pointerEventData.position = Input.mousePosition;

        var raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointerEventData, raycastResults);

        return raycastResults.Count > 0
                                && (string.IsNullOrEmpty(exceptTag) || !raycastResults[0].gameObject.CompareTag(exceptTag));
    }

    public static bool IsTouchTaggedUI(string Tag) {
        PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
        // Outside the editor mode a touch must be active, because the first touch is indexed
        // directly and an empty touch array throws.
        if (EditorMode.UnityEditorMode.IsActived) {
            pointerEventData.position = Input.mousePosition;
        } else {
            pointerEventData.position = Input.touches[0].position;
        }

        var raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointerEventData, raycastResults);
        // Only the first raycast result is compared, so a tagged object under another UI element
        // does not count.
        return raycastResults.Count > 0 && raycastResults[0].gameObject.tag == Tag;
    }

    public static bool IsTouchNameedUI(string name) {
        PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
        if(EditorMode.UnityEditorMode.IsActived){
            pointerEventData.position = Input.mousePosition;
        } else {
            pointerEventData.position = Input.touches[0].position;
        }

        var raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointerEventData, raycastResults);

        return raycastResults.Count > 0 && raycastResults[0].gameObject.name == name;
    }

    /// <summary>
    /// Raycasts only against the given canvas's GraphicRaycaster, adding one to the canvas when it
    /// has none. Any hit counts, whatever its tag.
    /// </summary>
    public static bool IsPointerOverUIObject (Canvas canvas, Vector2 screenPosition) {
        PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
        pointerEventData.position = screenPosition;

        List<RaycastResult> results = new List<RaycastResult>();
        GraphicRaycaster uiRaycaster = canvas.gameObject.GetOrAddComponent<GraphicRaycaster>();
        uiRaycaster.Raycast(pointerEventData, results);

        return 0 < results.Count;
    }

    /// <summary>
    /// Transform.Find tries the direct children first. Otherwise each child is searched depth-first
    /// and the first match is returned, or null when no descendant has the name. For example, Icon
    /// under A/B is found by recursing into A and then B.
    /// </summary>
    public static Transform FindChild(Transform trans, string name){
        Transform childTrans = trans.Find(name);
        if(childTrans != null)
            return childTrans;

        int i;
        Transform grandson = null;
        for(i=0; i < trans.childCount; i++){
            childTrans = trans.GetChild(i);
            grandson = FindChild(childTrans, name);
            if(grandson != null)
                break;
        }

        return grandson;
    }

    /// <summary>
    /// Checks trans itself as well as every descendant, appending matches in pre-order. The list is
    /// not cleared, so results add to whatever it already holds.
    /// </summary>
    public static void FindChilds (Transform trans, string name, List<Transform> children){
        if (trans.name == name)
            children.Add(trans);

        for (int i = 0; i < trans.childCount; i++){
            Transform child = trans.GetChild(i);
            FindChilds (child, name, children);
        }
    }

    /// <summary>
    /// Looks only at direct children, not deeper descendants, and compares the layer index exactly.
    /// </summary>
    public static void FindChildren (GameObject Go, int layer, List<GameObject> children){
        for (int i = 0; i < Go.transform.childCount; i++) {
            Transform child = Go.transform.GetChild(i);
            if (child.gameObject.layer == layer) {
                children.Add(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Only a direct child, or a child reached by path, is found, and Destroy removes it at the end
    /// of the frame, not immediately.
    /// </summary>
    public static void DeleteChild(Transform trans, string name){
        Transform childTrans = null;
        if(trans.childCount > 0) {
            childTrans = trans.Find(name);
            if(childTrans != null)
                GameObject.Destroy(childTrans.gameObject);
        }
    }

    public static void SafeDestroy(GameObject go) {
        if (go != null) {
            GameObject.Destroy(go);
            go = null;
        }
    }

    /// <summary>
    /// SetParent with worldPositionStays false, then the local values are reset, so the child sits
    /// at the parent's origin with no rotation and unit scale.
    /// </summary>
    public static void AddChild(GameObject child, Transform parent){
		child.transform.SetParent (parent, false);
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
    }

    public static void AddChild(GameObject child, Transform parent, bool inheritLayer) {
		child.transform.SetParent (parent, false);
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;

        if (inheritLayer) {
            // The parent's layer is passed to setLayer only when inheritLayer is true; otherwise
            // the child keeps its layer.
            child.setLayer(parent.gameObject.layer);
        }
    }

    /// <summary>
    /// Collects T from obj and all descendants, root first, then drops obj's own component. When
    /// obj has no T, GetComponent gives null and nothing is removed.
    /// </summary>
    public static List<T> GetCompNoRoot<T>(GameObject obj) where T : Component{
        List<T> list = new List<T>();
        GetCompDeepTop(obj.transform, list);
        list.Remove(obj.GetComponent<T>());
        return list;
    }

    /// <summary>
    /// Pre-order walk: the component of each transform is added before those of its children.
    /// </summary>
    public static void GetCompDeepTop<T>(Transform trans, List<T> container) where T : Component{
        T ret = trans.GetComponent<T>();
        if (ret != null) {
            container.Add(ret);
        }

        for (int i = 0; i < trans.childCount; i++) {
            Transform child = trans.GetChild (i);
            GetCompDeepTop<T> (child, container);
        }
    }
    
    /// <summary>
    /// Returns the last '/' segment, for example "ui/icons/star" gives "star". A path with no slash
    /// comes back whole.
    /// </summary>
    public static string getAssetName(string part_path) {
        if (part_path != null) {
            string[] strArr = part_path.Split('/');
            return strArr[strArr.Length - 1];
        } else {
            return null;
        }
    }

    /// <summary>
    /// Same result as string.IsNullOrEmpty: true for null or "".
    /// </summary>
    public static bool isNullOrEmprty(string s) {
        if (s == null || s == "") {
            return true;
        } else {
            return false;
        }
    }
    /// <summary>
    /// "1,2.5,3" gives (1, 2.5, 3). Fewer than three parts throws, and float.Parse reads numbers in
    /// the current culture.
    /// </summary>
    public static Vector3 toVec3(string strVec3) {
        string[] vecStrArr = strVec3.Split(',');
        return new Vector3(float.Parse(vecStrArr[0]), float.Parse(vecStrArr[1]), float.Parse(vecStrArr[2]));
    }

    /// <summary>
    /// "car@idle" gives "car", and a string with no separator comes back whole.
    /// </summary>
    public static string findAssetName(string s, char charSp='@') {
        if(!isNullOrEmprty(s))
            return s.Split(charSp)[0];
        else
            return null;
    }

    /// <summary>
    /// "car@idle" gives "idle". The text must contain the separator, since the second split part is
    /// indexed directly.
    /// </summary>
    public static string findDefaultHandle(string s, char charSp = '@') {
        if (!isNullOrEmprty(s))
            return s.Split(charSp)[1];
        else
            return null;
    }

    /// <summary>
    /// The Component overloads expect a RectTransform; the GameObject overloads try SpriteRenderer
    /// next and change nothing when neither exists.
    /// </summary>
    public static void Set_Size(Component component, float width, float height) {
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(width, height);
    }

    public static void Set_Size(GameObject gameObject, float width, float height) {
        RectTransform rect = gameObject.GetComponent<RectTransform>();
        if (rect != null) {
            rect.sizeDelta = new Vector2(width, height);
        } else {
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if(spriteRenderer != null) {
                spriteRenderer.size = new Vector2(width,height);
            }
        }
    }

    /// <summary>
    /// Keeps the current width and replaces only the height.
    /// </summary>
    public static void Set_Height(Component component, float height) {
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
    }

    public static void Set_Height(GameObject gameObject, float height) {
        RectTransform rect = gameObject.GetComponent<RectTransform>();
        if (rect != null) {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
        } else {
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null) {
                spriteRenderer.size = new Vector2(spriteRenderer.size.x, height);
            }
        }
    }

    /// <summary>
    /// Keeps the current height and replaces only the width.
    /// </summary>
    public static void Set_Width(Component component, float width) {
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
    }

    public static void Set_Width(GameObject gameObject, float width) {
        RectTransform rect = gameObject.GetComponent<RectTransform>();
        if (rect != null) {
            rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
        } else {
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null) {
                spriteRenderer.size = new Vector2(width, spriteRenderer.size.y);
            }
        }
    }


    /// <summary>
    /// Tells the game play state machine the level changes from cur to target, then loads target.
    /// </summary>
    public static void JumpToScene(VELVEREN.FSM.GamePlayFSM gameplay ,string cur, string target) {
        // The state change comes before LoadScene, so IGameState handlers get the current and
        // target names before the new scene loads.
        gameplay.ChangeState(VELVEREN.FSM.GameState.LevelChanged, new VELVEREN.FSM.LevelChanged { curLevel = cur, targetLevel = target });
        UnityEngine.SceneManagement.SceneManager.LoadScene(target);
    }
}
