/*
 * A MonoBehaviour that exposes a cue Transform to the Inspector; Start runs no code.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginTest : MonoBehaviour
{
    public Transform cue;

    void Start()
    {
    }
}
