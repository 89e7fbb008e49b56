/*
 * A MonoBehaviour with one string field and an OnGUI callback that draws nothing.
 */
using Google.Protobuf;
using UnityEngine;
using SocketIO;

using Google.Protobuf.Collections;
public class JumpTest : MonoBehaviour
{
    private             string  cur;

    void OnGUI()
    {
    }

}
