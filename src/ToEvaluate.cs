/*
 * Shows a rating prompt whose texts come from languageInfo when it starts. The go choice plays a
 * sound and opens GameConfig.urlComment through the scene controller; later plays the same sound,
 * and close does nothing more. Each handler ends by destroying the prompt's GameObject.
 */
using System.Collections.Generic;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

public class ToEvaluate : MonoBehaviour
{
    [SerializeField]
    private Text inviteLanguage;

    [SerializeField]
    private Text later;

    [SerializeField]
    private Text rateIt;

    [SerializeField]
    private Button btn_go;

    [SerializeField]
    private Button btn_later;

    public System.Action doJob;

    [HideInInspector]
    public ChallengeItem item;

    public LanguageInfoNewVersion languageInfo;

    [HideInInspector]
    public int level;

    public Animation mAni;

    private List<int> popUplevels;
    
    private void Awake()
    {
    }

    private void Start()
    {
        SetTheLanguage();
    }

    public void SetTheLanguage()
    {
        // languageInfo must be assigned before Start; the go label is the first Text found under
        // btn_go.
        inviteLanguage.text = languageInfo.inviteLanguage;
        later.text = languageInfo.laterHints;
        btn_go.GetComponentInChildren<Text>().text = languageInfo.toEvaluate;
    }

    private void OnClickGo()
    {
        Singleton<AudioManager>.IntanceExist(delegate(AudioManager manager) { manager.PlayClipAtPoint(24); });
        SceneController.GetInstance().SceneGoToUrl(GameConfig.urlComment);
        Object.Destroy(gameObject);
    }

    private void OnClickLater()
    {
        Singleton<AudioManager>.IntanceExist(delegate(AudioManager manager) { manager.PlayClipAtPoint(24); });
        Object.Destroy(gameObject);
    }

    private void OnChoise(int level)
    {
        var challengeConfig =
            Singleton<ChallengeManager>.GetInstance().GetChallengeConfig(GameConfig.currentGameMode);
        var wraperData =
            Singleton<GameWrapperData>.GetInstance().GetStageInfo(GameConfig.currentGameMode, level);

        // doJob runs, only if set, before the prompt is destroyed.
        if (doJob != null)
        {
            doJob();
        }

        Object.Destroy(gameObject);
    }

    private void worker(StageWrapperData wraperData)
    {
    }

    private void OnClose()
    {
        Object.Destroy(gameObject);
    }
}
