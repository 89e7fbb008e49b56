/*
 * A MonoBehaviour holding two Quaternion fields; its Start and OnGUI callbacks run no code.
 */
using Google.Protobuf;
using UnityEngine;
using SocketIO;

using Google.Protobuf.Collections;


public class QuaternionTest : MonoBehaviour
{
    Quaternion q1;
    Quaternion q2;

    void Start () {

    }

    void OnGUI () {
    }
}
