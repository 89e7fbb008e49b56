using UnityEngine;

// A target board: its thickness, whether its "diq" part has turned out, and its background's speed.
public class Board : MonoBehaviour
{
    public class BgInfo
    {
        public float m_fSpeed;
        public float speed;

        // The background moves at m_fSpeed (0..1) of its top speed.
        public float GetSpeed()
        {
            speed = Mathf.Clamp01(m_fSpeed) * MAX_SPEED;
            return speed;
        }
    }

    public const float MAX_SPEED = 10f;

    public static Board m_curBoard;

    public float curThickness;
    public bool isDiqOut;
    public BgInfo bgInfo = new BgInfo();

    private void Awake()
    {
        m_curBoard = this;
    }
}
