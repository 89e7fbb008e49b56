// The start: does Unity's part and no more. It makes the objects the boot scene holds (Global, SplashView with its
// children and loading UI, SceneMgr, the data root AGameRoot), starts the backend stand-in and runs the player loop for the frames given (default 300),
// tapping the start button as the player would once it shows.
// Usage: dotnet run --project host [-- FRAMES] [--no-backend]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Where(a => !a.StartsWith("--")).Select(int.Parse).DefaultIfEmpty(300).First();
        EngineLoop.SceneNames = new List<string> { Scenes.BOOT, "GameLoading", "Test" };
        EngineLoop.Reset();
        BackendServer server = args.Contains("--no-backend") ? null : new BackendServer();
        if (server != null && Environment.GetEnvironmentVariable("GAME_SERVER_URL") == null)
        {
            UrlManager.BaseUrl = server.BaseUrl;
        }
        Console.WriteLine("backend: " + (server == null ? "stopped" : UrlManager.BaseUrl));

        SplashView splash = BootScene();
        for (int i = 0; i < frames; i++)
        {
            EngineLoop.RunFrame();
            if (splash.btn != null && splash.btn.gameObject.activeInHierarchy)
            {
                splash.btn.onClick.Invoke(); // the player taps to start once the button shows
            }
        }
        Console.WriteLine("ran " + frames + " frames; scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + "; login: " + (DataManager.instance.LoginPlayFabId ?? "none")
            + "; data: " + (AWCore.Core.DCore != null && AWCore.Core.DCore.DataReady ? "ready" : "not ready"));
        server?.Dispose();
    }

    // What the boot scene holds (the tests make it here too).
    public static SplashView BootScene()
    {
        new GameObject("Global").AddComponent<Global>();
        new GameObject("AGameRoot").AddComponent<VELVEREN.AGameRoot>();
        GameObject splashObject = new GameObject("SplashView");
        SplashView splash = splashObject.AddComponent<SplashView>();
        splash.btn = Child(splashObject, "btn").AddComponent<Button>();
        splash.btn.gameObject.SetActive(false);
        splash.enter = Child(splashObject, "enter").AddComponent<Image>();
        splash.loading = Child(splashObject, "loading");
        splash.FX = Child(splashObject, "FX");
        splashObject.AddComponent<SceneMgr>();
        GameObject tapToStart = Child(splashObject, "tapToStart");
        tapToStart.SetActive(false);
        typeof(LoadingUI).GetField("tapToStart", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(splashObject.AddComponent<LoadingUI>(), tapToStart.AddComponent<Text>()); // a serialized field, as the scene sets it
        return splash;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
