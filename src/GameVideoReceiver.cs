/*
 * A MonoBehaviour that keeps a SocketEngine and a video file name; its start, receive, close and
 * finish handlers run no code.
 */
using Google.Protobuf;
using UnityEngine;
using SocketIO;

using Google.Protobuf.Collections;


public class GameVideoReceiver : MonoBehaviour
{

    private SocketEngine socket;
	private string videoFileName;


	void Start ()
	{
	}

	void receiver(string fileName)
	{
	}

	void closeShootView()
	{

	}

    void recStart(string str)
    {
    }

    void recRealStart()
    {
    }


    public void OnGameVideoFinished(string data)
    {
    }
}
