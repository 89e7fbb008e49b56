/*
 * Handles EventSystem pointer callbacks on this object and passes screen positions to the public
 * OnStart, OnMove and OnEnd delegates. OnPointerDown asks OnCanExecute and stores the answer in
 * m_executing. When the press is refused, OnCancelExecute runs, and OnDrag and OnPointerUp ignore
 * the rest of that gesture. OnPointerUp clears the flag, so drag events that arrive without a new
 * accepted press are dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
namespace VELVEREN.Util
{
    // The touch panel over the field: a press starts the owner's input (unless the owner refuses
    // it), a drag moves it and the release ends it.
    public class InputManager : DragProcessor, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        #region Field
        private Action<Vector3> m_actionInputStart;
        private Func<Vector3, MoveEndStatus> m_actionInputEnd;
        private Action<Vector3> m_actionInputIng;
        /// <summary>
        /// True only between an accepted press and its release.
        /// </summary>
        private bool m_executing;
        #endregion
        #region Property
        // The press itself already counts as the first move.
        public bool IsImmediateMove;
        public float DragSpeedRatio = 1f;
        public Action<Vector3> OnStart;
        public Action<Vector3> OnMove;
        public Func<Vector3, MoveEndStatus> OnEnd;
        /// <summary>
        /// Null accepts every press.
        /// </summary>
        public Func<bool> OnCanExecute;
        public Func<MoveEndStatus> OnCancelExecute;
        // The last press landed on another UI element than this panel.
        public bool IsOverUI { get; private set; }
        // Screen pixels per second of the last drag step.
        public float DragSpeed { get; private set; }
        #endregion
        #region Public Method
        public void SetEvent(Action<Vector3> inputStart, Action<Vector3> inputIng, Func<Vector3, MoveEndStatus> inputEnd)
        {
            m_actionInputStart = inputStart;
            m_actionInputIng = inputIng;
            m_actionInputEnd = inputEnd;
        }
        public void ForceDragging()
        {
        }
        public void Clear()
        {
            // Clears the static DragProcessor events, so handlers that any other component
            // registered are removed as well.
            DragProcessor.ClearAll();
            m_actionInputStart = null;
            m_actionInputEnd = null;
            m_actionInputIng = null;
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            IsOverUI = OverOtherUI(eventData);
            // For example, if OnCanExecute returns false, m_executing is false, OnCancelExecute
            // runs and OnStart is skipped.
            m_executing = OnCanExecute == null || OnCanExecute();
            if (!m_executing)
            {
                if (OnCancelExecute != null)
                    OnCancelExecute();
                return;
            }
            if (OnStart != null)
                OnStart(eventData.position);
            if (IsImmediateMove && OnMove != null)
                OnMove(eventData.position);
        }
        public void OnDrag(PointerEventData eventData)
        {
            if (!m_executing)
                return;
            // For example, 10 pixels of delta over a 0.02 s frame give 500. The 0.0001 floor keeps
            // a zero deltaTime from dividing by zero, and the same 10 pixels would then give
            // 100000.
            DragSpeed = eventData.delta.magnitude / Mathf.Max(Time.deltaTime, 0.0001f);
            if (OnMove != null)
                OnMove(eventData.position);
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!m_executing)
                return;
            // Cleared before OnEnd, so a second release is ignored until the next accepted press.
            m_executing = false;
            if (OnEnd != null)
                OnEnd(eventData.position);
        }
        #endregion
        /// <summary>
        /// Returns false when there is no current EventSystem.
        /// </summary>
        private bool OverOtherUI(PointerEventData eventData)
        {
            if (EventSystem.current == null)
                return false;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, results);
            // Any hit on a different object counts, including a child of this panel.
            return results.Exists(r => r.gameObject != null && r.gameObject != gameObject);
        }
    }
}
