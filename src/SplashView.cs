/*
 * Shows a loading indicator until the boot's config download is done and Facebook is initialized,
 * then hides it and shows the start button. A coroutine checks both flags each frame. Once the
 * button is enabled, a tap fires the login callback, which does nothing while it is unset. The
 * mediator added on start is removed when the object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using B1;
using DG.Tweening;
using Facebook.Unity;
using  Com.MT;
using Random = UnityEngine.Random;
using AWCore;

public class SplashView : MonoBehaviour
{
    [HideInInspector]
    public Action login;
    public Button btn;
    public Image enter;
    public GameObject loading;
    public GameObject FX;
    /// <summary>
    /// Blocks LoginBtn so taps do nothing until WaitData or SwitchBtn(true) enables it.
    /// </summary>
    private bool btnEnabled = false;
    private bool createdQuitView;

    private bool supportsGyroscope;
    private const float overLength = 40f;
    private const float sensibility = 3f;
    private SplashMediator mediator;
    void Awake()
    {
    }

    // Registers the splash's mediator (which hands on the login) and waits for the boot's data.
    void Start()
    {
        ShowLoading();
        mediator = new SplashMediator();
        UnityFacade.Instance.RegisterMediator(mediator);
        btn.onClick.AddListener(LoginBtn);
        StartCoroutine(WaitData());
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        if (mediator != null)
        {
            UnityFacade.Instance.RemoveMediator(mediator.MediatorName);
        }
    }

    // The tap on the start button, once it shows, logs in.
    void LoginBtn()
    {
        if (btnEnabled)
        {
            showLogin();
        }
    }

    void JumpToBattle(bool isFirst)
    {
        if (login != null)
        {
            login.Xinvoke();
        }
    }

    public void showLogin()
    {
        JumpToBattle(true);
    }
    void delayTakePlace()
    {
        loading.SetActive(false);
    }

    public void SwitchBtn(bool bWwitch)
    {
        btnEnabled = bWwitch;
        btn.gameObject.SetActive(bWwitch);
    }

    public void InitQuitView()
    {
        createdQuitView = true;
    }

    public void ShowLoading()
    {
        loading.SetActive(true);
    }

    public IEnumerator WaitData()
    {
        // InitFinish is set in Global's init-data callback, so this waits for both network
        // requests from Global.Awake as well as the Facebook init.
        yield return new WaitWhile(() => (!DataManager.instance.InitFinish  || !FB.IsInitialized));
        // Reads the player ID from the cached login response once init has finished.
        DataManager.instance.LoginPlayFabId = CacheData.instance.LoginDataResponse.PlayerInfo.PlayerID;
        delayTakePlace();
        GetComponent<LoadingUI>().OnLoaded();
        SwitchBtn(true);
    }
}
