/*
 * Turns left-mouse presses on the "Ground" physics layer into static drag events that carry
 * world-space hit points. Update acts only while IsActivated is set. A press that hits ground sets
 * DragStartPos and raises OnDragStart, each held frame that hits ground updates last_pos and
 * raises OnDragging, and release raises OnDragEnd with the last ground point. The events,
 * is_dragging and DragStartPos are static, so all instances share them, while last_pos belongs to
 * each instance.
 */
using UnityEngine;
using System;

namespace VELVEREN.Util
{
    public class DragProcessor : MonoBehaviour
    {
        #region Field
        /// <summary>
        /// Starts at DragStartPos, so a release with no drag step reports the start point.
        /// </summary>
        Vector3 last_pos;
        private static bool _IsActivated = false;
        public static bool IsActivated
        {
            get => _IsActivated;
            set => _IsActivated = value;
        }
        /// <summary>
        /// Set only by StartDragging; the hold and release branches run only after a press that hit
        /// ground.
        /// </summary>
        static bool is_dragging = false;
        public static bool IsWatchMode = false;
        public static bool allowMoveInShoot = false;
        public static Vector3 DragStartPos = new Vector3(0f, 0f, 0f);
        #endregion
        #region Event
        [HideInInspector] public static event Action<Vector3> OnDragStart;
        [HideInInspector] public static event Func<Vector3, MoveEndStatus> OnDragEnd;
        [HideInInspector] public static event Action<Vector3> OnDragging;
        #endregion
        #region Unity Coroutine
        private void Update()
        {
            if(IsActivated)
            {
                if (Input.GetMouseButtonDown(0) == true)
                {
                    RaycastHit hit;
                    var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // The mask limits the ray to the Ground layer; a press that misses it starts
                    // no drag.
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Ground")) == true)
                    {
                        DragStartPos = hit.point;
                        StartDragging();
                    }
                }
                else if (is_dragging && Input.GetMouseButton(0) == true)
                {
                    RaycastHit hit;
                    var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // A held frame whose ray misses ground keeps the previous last_pos and raises
                    // nothing.
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Ground")) == true)
                    {
                        last_pos = hit.point;
                        OnDragging?.Invoke(last_pos);
                    }
                }
                else if (is_dragging && Input.GetMouseButtonUp(0) == true)
                {
                    // Cleared before invoking, so the handler already sees the drag as finished.
                    is_dragging = false;
                    OnDragEnd?.Invoke(last_pos);
                }
            }
        }
        #endregion
        #region Public Method
        protected void StartDragging()
        {
            is_dragging = true;
            last_pos = DragStartPos;
            OnDragStart?.Invoke(DragStartPos);
        }
        /// <summary>
        /// Reports a drag that ended at its own start point; is_dragging is left as it was.
        /// </summary>
        public static void UndoTouch()
        {
            OnDragEnd?.Invoke(DragStartPos);
        }
        /// <summary>
        /// Static events keep their handlers apart from any instance, so they stay until cleared
        /// here.
        /// </summary>
        public static void ClearAll()
        {
            OnDragStart = null;
            OnDragEnd = null;
            OnDragging = null;
        }
        #endregion
    }
}
