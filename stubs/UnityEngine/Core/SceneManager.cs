// Stand-in for UnityEngine.SceneManagement (engine not available): scenes are not written; loading one ends the current scene's objects (but DontDestroyOnLoad ones) and raises the scene events.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal int handle;

        public string name { get; internal set; }

        public bool IsValid() => handle != 0;
    }

    public static class SceneManager
    {
        static int handles;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static Scene Make(int index) => new Scene { name = index < EngineLoop.SceneNames.Count ? EngineLoop.SceneNames[index] : index.ToString(), handle = ++handles };

        internal static void ClearEvents()
        {
            sceneLoaded = null;
            activeSceneChanged = null;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // Objects are destroyed and events raised during this call, whereas Unity's LoadScene
            // finishes on the next frame.
            Scene old = EngineLoop.scene, loaded = new Scene { name = sceneName, handle = ++handles };
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in EngineLoop.objects.ToArray())
                    if (go.transform.parent == null && !go.keepOnLoad)
                        Object.DestroyImmediate(go);
                EngineLoop.levelLoaded = EngineLoop.now;
                EngineLoop.scene = loaded;
                activeSceneChanged?.Invoke(old, loaded);
            }
            sceneLoaded?.Invoke(loaded, mode);
        }

        public static Scene GetActiveScene() => EngineLoop.scene;

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // An index past the known names loads a scene named by the number; Unity refuses an
            // index that is not in the build settings.
            LoadScene(sceneBuildIndex < EngineLoop.SceneNames.Count ? EngineLoop.SceneNames[sceneBuildIndex] : sceneBuildIndex.ToString(), mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            EngineLoop.nextFrame.Add(() => LoadScene(sceneBuildIndex, mode));
            return new AsyncOperation { readyFrame = Time.frameCount + 1 };
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            EngineLoop.nextFrame.Add(() => LoadScene(sceneName, mode));
            return new AsyncOperation { readyFrame = Time.frameCount + 1 };
        }
    }
}
