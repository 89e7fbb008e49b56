using UnityEngine;

/// <summary>
/// A MonoBehaviour, so it must sit on a GameObject for Unity to call Start and Update.
/// </summary>
public class PlayerMeshLoader : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
