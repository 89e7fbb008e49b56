/*
 * A sealed MonoBehaviour whose Awake has an empty body and which holds no state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public sealed class MessengerHelper : MonoBehaviour
{
    void Awake() { }
}
