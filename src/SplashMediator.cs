using UnityEngine;

public class SplashMediator : PureMVC.Patterns.Mediator.Mediator
{
    private SplashView splash;

    // After the login: the splash's scene manager takes the game through the loading scene to the main menu.
    private void JumpToBattle()
    {
        splash.SwitchBtn(false);
        splash.GetComponent<SceneMgr>().LoadMainMenu();
    }


    public override string[] ListNotificationInterests()
    {
        return null;
    }


    // Takes the splash of the boot scene and hands it the login callback.
    public override void OnRegister()
    {
        splash = Object.FindObjectOfType<SplashView>();
        splash.login = JumpToBattle;
    }


    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
    }
}
