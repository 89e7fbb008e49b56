using UnityEngine;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class UIGuidePanel : MonoBehaviour {

    public Text words;

    private string MWords;

    public Action OnCloseGuidePanel;

    public enum GuideWordsType
    {
        Welcomes,
        AssistantIntroduce,
    }

    [SerializeField]
    private Button btnClose;

    private GameObject go;

    [SerializeField]
    private GameObject goFingerGuide;

    //打字机动效时间间隔
    float Timer = 0;

    //是否完成
    private bool isFinish = false;

    //文字飘散速度
    private float Speed = 150;

    public Transform heart;

    private Vector3 heartPos;

    int wordOrder;

    ShootView view;

    //回调
    Action done;

    //是否播放音效
    bool playSound;

    bool isInDelayTime;

    //倒计时时长
    float mTime;

    float delayTime;

    /// <summary>
    /// False when no language key is stored.
    /// </summary>
    private bool IsArabic
    {
        get
        {
            if (ObscuredPrefs.HasKey(LangueSetting.id))
            {
                if (Language.GetIntValue(LangueSetting.id) == (int)LangueSetting.Langue.ar)
                    return true;
            }

            return false;
        }
    }

    LTDescr ltd;

    public Animation mAni;

    public Image heartImg;

    public Sprite heartSprite;

    public Sprite targetSprite;

    void Awake()
    {
        // The text the scene gives is the one to type; TypewriterEffect clears the label first.
        MWords = words.text;
    }

    void Start() {
        btnClose.onClick.AddListener(OnClose);
        // A player whose guide is not through sees its next step as the battle screen opens.
        if (GuideManager.step <= (int)GuideWordsType.AssistantIntroduce)
            OnInit(GuideManager.step, GetComponentInParent<ShootView>(), null);
        else
            gameObject.SetActive(false);
    }

    /// <summary>
    /// Counts fixed time only while isInDelayTime is set, and closes the panel once delayTime
    /// reaches 10 s. When playSound is set, the close waits for the PlayPrepareGuide callback.
    /// </summary>
    private void FixedUpdate()
    {
        if (isInDelayTime)
        {
            delayTime += Time.fixedDeltaTime;

            if (delayTime >= 10f)
            {
                // The countdown ends here, so the sound and the close start once.
                isInDelayTime = false;
                if (playSound)
                {
                    VELVEREN.Sound.SoundManager.GetInstance().PlaySound(VELVEREN.Sound.SoundEnum.PlayPrepareGuide , () =>
                    {
                        OnClose();
                        delayTime = 0f;
                    });
                }
                else
                {
                    OnClose();
                    delayTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// wordOrder 0 selects the PlayUIGuide1 voice line. Any other value selects PlayUIGuide2.
    /// </summary>
    public void OnInit(int wordOrder, ShootView view, Action callback)
    {
        done = callback;
        this.wordOrder = wordOrder;
        this.view = view;

        TypewriterEffect();
    }

    /// <summary>
    /// Clears the timers, the countdown flag and any running tween so that reopening starts from
    /// scratch. OnCloseGuidePanel runs before the panel is deactivated.
    /// </summary>
    public void OnClose()
    {
        SaveStep();
        if (view != null)
            view.EndGuide();
        isFinish = false;
        words.text = "";
        Timer = 0;
        delayTime = 0;
        mTime = 0;
        isInDelayTime = false;
        VELVEREN.Sound.SoundManager.GetInstance().MutePrepareShootSound(false);

        if (ltd != null)
        {
            LeanTween.cancel(ltd.uniqueId);
            ltd = null;
        }

        if (OnCloseGuidePanel != null)
        {
            OnCloseGuidePanel();
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The callback OnInit took hears that the guide is done. Starting at 9 s against the 10 s
    /// threshold leaves about 1 s of FixedUpdate time before the close.
    /// </summary>
    public void OnComplete()
    {
        SaveStep();
        if (done != null)
            done();
        playSound = true;
        delayTime = 9f;
        isInDelayTime = true;
    }

    // The step shown is kept once in the player's guide levels, whether it ran to its end or was
    // closed; after the last one the practice menu's finger over Enter is due.
    private void SaveStep()
    {
        quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        if (view == null || player.GuideLVs.Contains(wordOrder))
            return;
        player.GuideLVs.Add(wordOrder);
        if (wordOrder == (int)GuideWordsType.AssistantIntroduce)
            player.Guide = quarolio.data.Guide.FingerEnter;
        DataManager.Manager<PlayerManager>().Save();
    }

    private void TypewriterEffect()
    {
        //打字机效果
        words.text = "";

        Timer = 0;

        if (ltd != null)
        {
            LeanTween.cancel(ltd.uniqueId);
            ltd = null;
        }

        // A tween as long as the typing. Its completion shows the whole text and the finger guide and plays the voice line.
        // When the line ends, OnComplete starts the close countdown.
        ltd = LeanTween.value(0, 0, MWords.Length * 0.1f).setOnComplete(() =>
        {
            isFinish = true;
            words.text = MWords;
            goFingerGuide.SetActive(true);
            if (wordOrder == 0)
            {
                VELVEREN.Sound.SoundManager.GetInstance().PlaySound(VELVEREN.Sound.SoundEnum.PlayUIGuide1, () =>
                {
                    OnComplete();
                });
            }
            else
            {
                VELVEREN.Sound.SoundManager.GetInstance().PlaySound(VELVEREN.Sound.SoundEnum.PlayUIGuide2, () =>
                {
                    OnComplete();
                });
            }
        }).setOnUpdate((float value) =>
        {
            Timer += Time.deltaTime;

            // One character every 0.1 s. For example, 20 characters take about 2 s.
            if (Timer >= 0.1f)
            {
                if (words.text.Length < MWords.Length)
                {
                    SetWordsContent(wordOrder);
                    Timer = 0;
                }
            }
        });
    }

    private void SetWordsContent(int wordOrder)
    {
        // Appends MWords at the index equal to the current text length. This needs
        // words.text.Length < MWords.Length, which is checked by the caller.
        words.text += MWords[0 + (words.text.Length)] + "";

        // Child 0 of heart is left where it is. The other children move to the position of
        // character 0.
        for (int i = 1; i < heart.childCount; i++)
        {
            heart.GetChild(i).position = GetPosAtText(view.MCanvas, words, 0);
        }
    }

    /// <summary>
    /// 获取文字的位置坐标，世界坐标
    /// </summary>
    /// <returns>The position at text.</returns>
    /// <param name="canvas">Canvas.</param>
    /// <param name="text">Text.</param>
    /// <param name="charIndex">Char index.</param>
    public Vector3 GetPosAtText(Canvas canvas, Text text, int charIndex)
    {
        Vector3 posChar = GetPosAtCharMiddle(text, charIndex);
        Vector3 posWord;

        //计算出屏幕坐标
        Vector2 localPos;
        Camera cam = null;
        // RectTransformUtility expects a null camera for ScreenSpaceOverlay canvases.
        if (canvas.renderMode != RenderMode.ScreenSpaceOverlay)
        {
            cam = canvas.worldCamera;
        }
        RectTransformUtility.ScreenPointToLocalPointInRectangle(text.transform as RectTransform, text.transform.position, cam, out localPos);

        //求出世界坐标posChar，为局部坐标localPos，与父物体position相加
        posWord = new Vector3(posChar.x + localPos.x, posChar.y + localPos.y, 0);

        return posWord;
    }

    // The middle of a character in the text's local space: one line from the rect's left edge, each
    // character a font size wide.
    private Vector3 GetPosAtCharMiddle(Text text, int charIndex)
    {
        Rect rect = text.rectTransform.rect;
        return new Vector3(rect.x + (charIndex + 0.5f) * text.fontSize, rect.y + rect.height / 2, 0);
    }

    /// <summary>
    /// PlayPrepareGuide is never played from animation events. Only the close countdown plays it.
    /// </summary>
    public void AnimationEvent(VELVEREN.Sound.SoundEnum soundEnum) {
        if (VELVEREN.Sound.SoundEnum.PlayPrepareGuide != soundEnum)
            VELVEREN.Sound.SoundManager.GetInstance().PlaySound(soundEnum);
    }
}
