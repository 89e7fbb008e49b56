/*
 * A MonoBehaviour whose Start and generateAbMd5 methods run no code.
 */
using Google.Protobuf;
using UnityEngine;
using SocketIO;

using Google.Protobuf.Collections;

public class Md5Test : MonoBehaviour
{

    void Start ()
    {
    }

    void generateAbMd5(string ProjectPath)
    {
    }
}
