using UnityEngine;

namespace quarolio
{
    /// <summary>
    /// 关闭摄像机
    /// </summary>
    public class CameraDisableOnMatchEnd : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        void OnDestroy()
        {

        }

        void CloseCamera()
        {

        }
    }
}
