using UnityEngine;
using UnityEngine.SceneManagement;

// The manager of the loaded scene, with its sounds and assets.
public class MySceneManager : MonoBehaviour
{
    public static MySceneManager Instance;

    private AudioSource sound;

    private void Awake()
    {
        Instance = this;
    }

    // The source the scene's interface sounds play from.
    public AudioSource GetSound()
    {
        if (sound == null)
        {
            sound = gameObject.AddComponent<AudioSource>();
        }
        return sound;
    }

    public T GetAsset<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public void ReloadLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoLobby()
    {
        SceneManager.LoadScene("main");
    }
}
