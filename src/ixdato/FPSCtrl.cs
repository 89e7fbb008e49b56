/*
 * Measures the frame rate by counting frames over half-second real-time windows and draws it in
 * red at the top centre of the screen, capped at targetRate; the object survives scene loads.
 */
using UnityEngine;
namespace ixdato {
    public class FPSCtrl : MonoBehaviour
    {
        private const float fpsMeasurePeriod = 0.5f;
        private int m_FpsAccumulator = 0;
        private float m_FpsNextPeriod = 0;
        private int m_CurrentFps;
        public int targetRate;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
        }
        private void Update()
        {
            ++m_FpsAccumulator;
            if (Time.realtimeSinceStartup > m_FpsNextPeriod)
            {
                // Example: 28 frames in a 0.5 s window give 56 fps.
                m_CurrentFps = (int) (m_FpsAccumulator/fpsMeasurePeriod);
                m_FpsAccumulator = 0;
                // Advancing from the old deadline, not from the current time, keeps the windows
                // evenly spaced.
                m_FpsNextPeriod += fpsMeasurePeriod;
            }
        }

        private void OnGUI() {
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 60, 0, 100, 80));

            GUI.color = Color.red;
            GUIStyle usedStyle = new GUIStyle();
            usedStyle.fontSize = 30;
            // The shown value never exceeds targetRate.
            int curFps = Mathf.Min(m_CurrentFps, targetRate);
            GUILayout.Label(string.Format("FPS：{0}", curFps), usedStyle);

            GUILayout.EndArea();
        }
    }
}
