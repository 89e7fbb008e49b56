/*
 * A MonoBehaviour that holds a force size, a ForceMode, a Rigidbody and a saved position and
 * rotation; its Unity callbacks run no code.
 */
using Google.Protobuf;
using UnityEngine;
using SocketIO;

using Google.Protobuf.Collections;

public class ForceTest : MonoBehaviour
{
    public              float           force;          // 添加力的大小
    public ForceMode fm;
    private Rigidbody mRigid;

    private Vector3 ori_pos;
    private Quaternion ori_rotate;

    private void Start()
    {
    }

    void OnCollisionEnter(Collision collisionInfo)
    {//发生碰撞时调用  
    }

    void OnGUI()
    {

    }

}
