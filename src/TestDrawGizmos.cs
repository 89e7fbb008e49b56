/*
 * MonoBehaviour component whose Awake method performs no work.
 */
using UnityEngine;
using AW;

public class TestDrawGizmos : MonoBehaviour
{
    void Awake()
    {

    }
}
