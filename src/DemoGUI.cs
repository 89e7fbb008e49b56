/*
 * Shows one prefab from Prefabs at a time, with an on-screen counter, the prefab's name and
 * Back/Next buttons to step through the array. Start creates the first instance, OnGUI draws the
 * controls each GUI pass, and ChangeCurrent swaps the live instance. currentNomber and
 * currentInstance are the shared state: the index being shown and the object built from it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DemoGUI : MonoBehaviour
{
    public GameObject[] Prefabs;
    private int currentNomber;
    private GameObject currentInstance;
    private GUIStyle guiStyleHeader;

    private void Start()
    {
        currentNomber = 0;
        if (Prefabs.Length > 0)
        {
            currentInstance = Instantiate(Prefabs[currentNomber], Prefabs[currentNomber].transform.position,
                Prefabs[currentNomber].transform.rotation) as GameObject;
        }
    }

    /// <summary>
    /// Indexes Prefabs[currentNomber] unconditionally, so the array needs at least one entry. The
    /// counter is 1-based: index 2 of 5 prefabs shows "3/5".
    /// </summary>
    private void OnGUI()
    {
        guiStyleHeader = new GUIStyle();
        guiStyleHeader.fontSize = 18;
        GUI.color = Color.gray;
        GUI.Label(new Rect(10, 10, 200, 30), (currentNomber + 1) + "/" + Prefabs.Length, guiStyleHeader);
        GUI.color = Color.white;
        GUI.Label(new Rect(35, 10, 345, 30), Prefabs[currentNomber].name, guiStyleHeader);
        GUI.color = Color.white;
        if (GUI.Button(new Rect(420, 10, 70, 30), "Back"))
        {
            // Back is ignored at index 0 and Next at the last index, so ChangeCurrent only
            // receives deltas that keep the index within the array.
            if (currentNomber > 0)
            {
                ChangeCurrent(-1);
            }
        }

        if (GUI.Button(new Rect(495, 10, 70, 30), "Next"))
        {
            if (currentNomber < Prefabs.Length - 1)
            {
                ChangeCurrent(1);
            }
        }

        guiStyleHeader.alignment = TextAnchor.MiddleRight;
    }

    private void ChangeCurrent(int delta)
    {
        // The old instance is destroyed before the new one is created, so at most one spawned
        // prefab exists at a time, placed at the prefab's own stored position and rotation.
        Destroy(currentInstance);
        currentNomber = currentNomber + delta;
        currentInstance = Instantiate(Prefabs[currentNomber], Prefabs[currentNomber].transform.position,
            Prefabs[currentNomber].transform.rotation) as GameObject;
    }
}
