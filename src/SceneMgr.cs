/*
 * Stores the requested level in PlayerPrefs, as a float, then loads the loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMgr : MonoBehaviour {

    public void LoadScene(int level)
    {
        Debug.Log("loadScene is " + level);
        PlayerPrefs.SetFloat("LoadingLevel",level);
        SceneManager.LoadScene (Global.SCENE_GAME_LOADING);
    }

    public void LoadMainMenu()
    {
        // Global.SCENE_TEST goes through the same path as a level number.
        LoadScene(Global.SCENE_TEST);
    }
}
