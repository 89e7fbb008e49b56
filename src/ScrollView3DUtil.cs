/*
 * Drives two kinds of carousel from one component. One mode lays out the child models of modelRoot
 * in a row along local x, relative to the child whose name matches the centre weapon id, and steps
 * that centre by sibling order when a button is pressed. The other mode pages transContent
 * horizontally by SingleItemWidth, either by button jumps or by a drag that snaps to the previous,
 * next or same page on release. canMove locks paging while a jump tween runs, and OnPageChange is
 * shared: Turn passes it a weapon id, while the paging methods pass it a page index.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollView3DUtil : MonoBehaviour
{
    public enum MoveDirection
    {
        None,
        Left,
        Right
    }

    public float SingleItemWidth;
    public Transform transContent;
    public float DragMinValue;
    MoveDirection direction = MoveDirection.None;
    int CurIndex;
    int MaxIndex;
    public bool canMove;
    float maxDeltaX;
    public Action<int> OnPageChange;

    // Start is called before the first frame update
    void Start()
    {
    }

    // The ad-reward panel's 3D carousel: the weapon models under modelRoot (named by weapon id) in
    // a row with one in the centre; the arrows turn it one model at a time while allowed.
    public static ScrollView3DUtil Inst;
    public static bool Dragable = true;
    public bool RotatableForBtnLeft = true;
    public bool RotatableForBtnRight = true;
    public Transform modelRoot;
    int centerWeaponId;
    float itemSpace;
    int slotOffset;
    Vector3 centerPos;
    Vector3 itemAngles;
    Action<int> rotateCallback;

    void Awake()
    {
        // The most recently awakened instance becomes Inst.
        Inst = this;
    }

    public Transform GetModelRoot()
    {
        return modelRoot;
    }

    // Centres the weapon; the centre sits offset slots from centerPos, each model space apart at the given angles.
    public void InitScroll(int weaponId, float space, Action<int> onRotate, Action<int> onPageChange, int offset, Vector3 center, Vector3 angles, bool isLoop)
    {
        centerWeaponId = weaponId;
        itemSpace = space;
        rotateCallback = onRotate;
        OnPageChange = onPageChange;
        slotOffset = offset;
        centerPos = center;
        itemAngles = angles;
        LayoutModels();
    }

    public int GetCurrCenterItemWeaponID()
    {
        return centerWeaponId;
    }

    public void ScrollLeft(bool isLoop)
    {
        if (RotatableForBtnLeft)
            Turn(-1, isLoop);
    }

    public void ScrollRight(bool isLoop)
    {
        if (RotatableForBtnRight)
            Turn(1, isLoop);
    }

    // The models take the order of the list.
    public void UpdateScrollView(System.Collections.Generic.List<int> weaponIds)
    {
        // Each listed model gets the sibling index equal to its list position, and ids with no
        // matching child are skipped. Layout is relative to the centre model's index, so the
        // centre stays in its slot after the re-layout.
        for (int i = 0; i < weaponIds.Count; i++)
        {
            Transform model = modelRoot.Find(weaponIds[i].ToString());
            if (model != null)
                model.SetSiblingIndex(i);
        }
        LayoutModels();
    }

    // Turns the model to index steps of a full turn shared among the models, over duration seconds.
    public System.Collections.IEnumerator RotateWeaponNoLoop(Vector3 axis, float index, GameObject model, float duration)
    {
        Quaternion from = model.transform.localRotation;
        // The target is index shares of 360 degrees divided among modelRoot's children. With 4
        // children, index 1 and Vector3.up, the model ends at 90 degrees; Max(1, ...) keeps an
        // empty root from dividing by zero.
        Quaternion to = Quaternion.Euler(axis * (index * 360f / Mathf.Max(1, modelRoot.childCount)));
        // As a coroutine it takes one slerp step per frame. With a duration at or below zero the
        // loop is skipped and the final assignment snaps straight to the target.
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            model.transform.localRotation = Quaternion.Slerp(from, to, t / duration);
            yield return null;
        }
        model.transform.localRotation = to;
    }

    void Turn(int step, bool isLoop)
    {
        // Steps by sibling order, not by weapon id. With looping, 4 children and the centre at
        // index 0, a left step gives (-1 + 4) % 4 = 3; without looping the same step returns and
        // nothing changes.
        int count = modelRoot.childCount;
        int index = modelRoot.Find(centerWeaponId.ToString()).GetSiblingIndex() + step;
        if (isLoop)
            index = (index + count) % count;
        else if (index < 0 || index >= count)
            return;
        // Child names must parse as integers; the new centre is the weapon whose model sits at the
        // new index.
        centerWeaponId = int.Parse(modelRoot.GetChild(index).name);
        LayoutModels();
        // rotateCallback gets the new sibling index, while OnPageChange gets the new weapon id.
        if (rotateCallback != null)
            rotateCallback(index);
        if (OnPageChange != null)
            OnPageChange(centerWeaponId);
    }

    void LayoutModels()
    {
        Transform center = modelRoot.Find(centerWeaponId.ToString());
        // When no child matches the centre id, child 0 is treated as the centre.
        int centerIndex = center != null ? center.GetSiblingIndex() : 0;
        for (int i = 0; i < modelRoot.childCount; i++)
        {
            Transform model = modelRoot.GetChild(i);
            // With five children, the centre at index 2, slotOffset 0 and itemSpace 3, child 0
            // lands at x -6 and child 4 at x +6 from centerPos; slotOffset shifts the whole row by
            // whole slots.
            model.localPosition = centerPos + Vector3.right * itemSpace * (i - centerIndex + slotOffset);
            model.localEulerAngles = itemAngles;
        }
    }

    // Pages 0 to maxIndex, starting at index (the first page when it is not one of them).
    public void Init(int index, int maxIndex, Action<int> onPageChange)
    {
        // MaxIndex holds the page count, one more than the last index, and OnClickToJump uses it
        // as an exclusive bound. Init(5, 3, cb) sets MaxIndex to 4 and opens page 3.
        SetMaxIndex(maxIndex + 1);
        OnPageChange = onPageChange;
        canMove = true;
        SetIndex(Mathf.Clamp(index, 0, maxIndex));
    }

    // A page's button jumps to it.
    public void OnClickButton(int index)
    {
        OnClickToJump(index);
    }

    public void SetMaxIndex(int max)
    {
        MaxIndex = max;
    }

    public void MoveLeft()
    {
        if (canMove)
        {
            OnClickToJump(CurIndex - 1);
        }
    }

    public void MoveRight()
    {
        if (canMove)
        {
            OnClickToJump(CurIndex + 1);
        }
    }

    public void SetIndex(int index)
    {
        CurIndex = index;
        // Unlike OnClickToJump, this tweens without clearing canMove and without range checks.
        // With SingleItemWidth 200 and index 2, the content moves to x -400 over 0.3 seconds.
        transContent.DOLocalMoveX(-SingleItemWidth * (CurIndex), 0.3f);

        if (OnPageChange != null)
        {
            OnPageChange(CurIndex);
        }
    }

    void OnClickToJump(int index)
    {
        // Out-of-range targets return before anything changes, so canMove keeps its value.
        if (index < 0)
            return;

        if (index >= MaxIndex)
            return;

        // canMove stays false until the tween completes, which stops buttons and drags from
        // starting another move mid-animation.
        canMove = false;
        CurIndex = index;

        transContent.DOLocalMoveX(-SingleItemWidth * (CurIndex), 0.3f).OnComplete(() =>
        {
            canMove = true;
        });

        if (OnPageChange != null)
        {
            OnPageChange(CurIndex);
        }

    }


    void MoveToNext()
    {
        // maxDeltaX is the total horizontal drag. Dragging right past DragMinValue goes back a
        // page and dragging left past it goes forward. With DragMinValue 50, a drag of +80 moves
        // to CurIndex - 1, while +30 re-jumps to CurIndex and tweens the content back into place.
        if (maxDeltaX > DragMinValue)
        {
            // 移动上一个
            OnClickToJump(CurIndex - 1);
        }
        else if (maxDeltaX < -DragMinValue)
        {
            // 移动下一个
            OnClickToJump(CurIndex + 1);
        }
        else
        {
            OnClickToJump(CurIndex);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!canMove)
            return;

        Vector2 localPos;


        // The current and previous pointer positions are mapped into this object's local space
        // with no camera, so the content follows the pointer's local x movement for this frame.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, null, out localPos);

        Vector2 prevLocalPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position - eventData.delta, null, out prevLocalPos);

        var delta = localPos.x - prevLocalPos.x;
        transContent.localPosition += new Vector3(delta, 0, 0);
        // MoveToNext uses this running sum to pick the page on release.
        maxDeltaX += delta;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!canMove)
            return;
        direction = MoveDirection.None;
        // Resetting here makes each drag measure only its own movement.
        maxDeltaX = 0;

        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, null, out localPos);
        // Moves transContent last among its siblings so it draws above them during the drag.
        transContent.SetAsLastSibling();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!canMove)
            return;
        direction = MoveDirection.None;

        MoveToNext();
    }
}
