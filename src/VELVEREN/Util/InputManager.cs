using UnityEngine;
using System;
namespace VELVEREN.Util
{
    public class InputManager : DragProcessor
    {
        #region Field
        private Action<Vector3> m_actionInputStart;
        private Func<Vector3, MoveEndStatus> m_actionInputEnd;
        private Action<Vector3> m_actionInputIng;
        #endregion
        #region Public Method
        /// <summary>
        /// Only stores the delegates; they are not added to the DragProcessor events.
        /// </summary>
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
            // Clears the static events shared by every DragProcessor, not just this instance's.
            DragProcessor.ClearAll();
            m_actionInputStart = null;
            m_actionInputEnd = null;
            m_actionInputIng = null;
        }
        #endregion
    }
}
