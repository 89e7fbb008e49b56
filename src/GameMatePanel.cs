/*
 * Drives a panel of eight mate slots, each with a head button and a fragment item. Picking a slot
 * claims the mate if its fragments are complete, fills the fragment item, swaps the shown 3D model
 * and refreshes the equip controls. OnInitData runs once from Start. It binds slot 1 to mate 1 and
 * slots 2 to 8 to the mate ids held in MessageRecorder, and runs the slot action at once for the
 * saved selection. Every slot action rewrites the shared selection state (curGameMate, curMateId,
 * preSelect, mDic) in the same order. OnClickEquip acts on curGameMate, so a slot must be picked
 * before the equip button is pressed.
 */
using Google.Protobuf;
using MessageType;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using quarolio;
using neo;
using EquipFragmentDefine = quarolio.MateEquipmentDefine;

public class GameMatePanel : MonoBehaviour
{
    /// <summary>
    /// Number of slot children under content, found by the names mate1 to mate8. OnInitData also
    /// reads mateequip_panel_mateIds at indices 1 to 7, so that array needs at least eight entries.
    /// </summary>
    private const int ITEM_COUNT = 8;

    #region 私有  

    [SerializeField]
    private Transform buttonPoint;

    /// <summary>
    /// Maps each slot 2 to 8 head button to its mate. Slot 1 is never added, so OnClickBtn falls
    /// back to mate 1 for it, and SetMateInfo picks entries by their enumeration order.
    /// </summary>
    private Dictionary<GameObject, GameMateDefine> gameMateList = new Dictionary<GameObject, GameMateDefine>();

    /// <summary>
    /// Loaded in OnInitData. LoadSprite reads it, and so does MateEquipmentItem through LoadSprite,
    /// so no sprite can be looked up before OnInitData has run.
    /// </summary>
    private SpriteAtlas m_spriteAtlas;

    [SerializeField]
    private GameObject goEquipment;

    /// <summary>
    /// Fragment items keyed by equipment id, written by OnClickBtn. A later fill for the same id
    /// replaces the earlier item, and CloneItem and CheckEquipedFragment read from here.
    /// </summary>
    private Dictionary<int, MateEquipmentItem> tempFragments = new Dictionary<int, MateEquipmentItem>();

    [SerializeField]
    private Transform content;

    private LTDescr ltd;

    [SerializeField]
    private Button btnEquip;

    [SerializeField]
    private GameObject goLocked;

    [SerializeField]
    private GameObject goEquiped;

    /// <summary>
    /// The selected slot button. OnInitData seeds it from the recorder's saved selection,
    /// OnClickBtnChange paints the chosen slot's picture onto its Image, and SetMateInfo may
    /// repoint it at a btnLeft child.
    /// </summary>
    private GameObject preSelect;

    [SerializeField]
    private Text textCount;

    private GameMateDefine curGameMate;

    private Dictionary<int, MateEquipmentItem> equipmentsDic;

    /// <summary>
    /// Filled in slot order by OnInitData. Slot 1 adds only its item, while slots 2 to 8 add their
    /// item and then their button's component. List positions therefore do not match slot numbers:
    /// slot 2's item is at 1 and its button at 2.
    /// </summary>
    private List<MateEquipmentItem> mateEquipmentItems = new List<MateEquipmentItem>();

    /// <summary>
    /// Holds only the component of the latest selection, because each selection clears it before
    /// adding one entry.
    /// </summary>
    private Dictionary<GameObject, MateEquipmentItem> mDic = new Dictionary<GameObject, MateEquipmentItem>();

    /// <summary>
    /// Set on the first OnInitData call so the slots are bound and their listeners added only once
    /// per panel instance.
    /// </summary>
    private bool init;

    private GameMateCtrl gameMateCtrl;

	[SerializeField]
    private Transform modelTrans;

    [SerializeField]
    private GameObject goPrefabItem;
    
    private int curMateId;

    private Vector3 contentPos;
    #endregion

    [SerializeField]
    private Button btnLeft;

    [SerializeField]
    private Button btnRight;

    public UIBookMarkPanel boolMark;

    [SerializeField]
    private Text textGolds;

    [SerializeField]
    private Text textTalentPoint;

    /// <summary>
    /// Tween handles that OnDestroy cancels; SetMateInfo empties it when it rebinds the arrow
    /// children.
    /// </summary>
    List<LTDescr> ltdList = new List<LTDescr>();

    /// <summary>
    /// Listeners are attached here, before Start builds the slots. The two arrow buttons only play
    /// a sound. Each bookmark restyles the shared bookmark images and titles from its own atlas and
    /// language entry, and does nothing while IsPreventClick is set.
    /// </summary>
    void Awake()
    {
        btnEquip.onClick.AddListener(OnClickEquip);

        btnLeft.onClick.AddListener(() =>
        {
            MusicMgr.Instance.PlayBtnSound("Button-key");
        });

        btnRight.onClick.AddListener(() =>
        {
            MusicMgr.Instance.PlayBtnSound("Button-key");
        });

        boolMark.bookmarkLeft.onClick.AddListener(() => 
        {
            if (!boolMark.IsPreventClick)
            {
                SpriteAtlas atlas = ResManager.Instance.LoadAsset<SpriteAtlas>("UI/SpriteAtlas", "UI_bookmarkFight");
                boolMark.img1New.sprite = atlas.GetSprite("bookmark_red_33_0");
                boolMark.img2New.sprite = atlas.GetSprite("bookmark_red_33_2");
                boolMark.textTitle.text = GameTable.Language.GetByKey(5011).Content;
                boolMark.textTitleDown.text = GameTable.Language.GetByKey(5011).Content;
            }
        });

        boolMark.bookmarkCenter.onClick.AddListener(() =>
        {
            if (!boolMark.IsPreventClick)
            {
                SpriteAtlas atlas = ResManager.Instance.LoadAsset<SpriteAtlas>("UI/SpriteAtlas", "UI_Talent");
                boolMark.img1New.sprite = atlas.GetSprite("tree_bookmark");
                boolMark.img2New.sprite = atlas.GetSprite("tree_watercolor");
                boolMark.textTitleDown.text = boolMark.textTitle.text = GameTable.Language.GetByKey(12).Content;
            }
        });

        boolMark.bookmarkRight.onClick.AddListener(() =>
        {
            if (!boolMark.IsPreventClick)
            {
                SpriteAtlas atlas = ResManager.Instance.LoadAsset<SpriteAtlas>("UI/SpriteAtlas", "UI_pool");
                boolMark.img1New.sprite = atlas.GetSprite("bookmark_white");
                boolMark.img2New.sprite = atlas.GetSprite("bookmark_print");
                boolMark.textTitleDown.text = boolMark.textTitle.text = GameTable.Language.GetByKey(643).Content;
            }
        });
    }

    // Use this for initialization
    void Start()
    {
        // Both counters are read once at Start; nothing in this class updates them later.
        textGolds.text = GameHelper.Instance.CoinNum.ToString();
        textTalentPoint.text = GameHelper.Instance.DiamondNum.ToString();
        OnInitData();
    }

    /// <summary>
    /// Finds the eight slot transforms, then binds each slot's button to an action that makes its
    /// mate the current selection. The saved selection gets its action run at once rather than
    /// bound as a listener. Finally the saved selection is cleared.
    /// </summary>
    void OnInitData()
    {
        if (!init)
        {
            init = true;
        }
        else
        {
            return;
        }

        MessageRecorder recorder = MessageRecorder.Instance;

        m_spriteAtlas = ResManager.Instance.LoadAsset<SpriteAtlas>("UI/SpriteAtlas", "UI_partnerOther");
        // Transform.Find returns null for a missing child, so content must hold all eight mateN
        // children, each with btn and item children.
        Transform[] parents = new Transform[ITEM_COUNT];
        for (int i = 0; i < ITEM_COUNT; i++)
        {
            parents[i] = content.Find("mate" + (i + 1));
        }
        // The recorded selection, else slot 1.
        preSelect = recorder.mateequip_panel ?? parents[0].Find("btn").gameObject;

        for (int i = 0; i < ITEM_COUNT; i++)
        {
            // Slot 1 is fixed to mate 1. It is not entered into gameMateList, passes its item
            // object to OnClickBtn and plays no selection sound.
            if (i == 0)
            {
                MateEquipmentItem mateEquipment = parents[i].Find("item").GetComponent<MateEquipmentItem>();
                mateEquipmentItems.Add(mateEquipment);
                GameObject goBtn = parents[i].Find("btn").gameObject;

                CheckShowRedPoint(1, goBtn);

                ButtonCustom btn = goBtn.GetComponent<ButtonCustom>();
				GameMateDefine gameMate = GameTable.GameMate.GetData().Find(x => x.MateId == 1);

                UnityEngine.Events.UnityAction action = delegate () {
                    if (gameMate != null)
                    {
                        ClaimMate(gameMate, goBtn);
                        OnClickBtn(mateEquipment.gameObject);
                        OnClickBtnChange(goBtn);
                        CreatMateModel(1);
                        InitEquipmentState(gameMate);
                        mDic.Clear();
                        mDic.Add(mateEquipment.gameObject, mateEquipment);
                        curGameMate = gameMate;

                        curMateId = gameMate.MateId;
                    }
                };

                // Only a button other than the saved selection gets the action as its click
                // listener. The saved one runs the action here instead.
                if (goBtn == preSelect)
                {
                    action();
				}
                else
                {
                    // Clears listeners already on the button so the slot action becomes its only
                    // one.
                    btn.onClick.RemoveAllListeners();
                    btn.onClick.AddListener(action);
                }

                // The head sprite is set only for an opened mate; otherwise the button keeps its
                // prefab look.
                if (GameHelper.Instance.CheckMateIsOpen(1))
                {
                    goBtn.GetComponent<MateButton>().SetUI(true, gameMate.HeadFrame, LoadSprite(gameMate.HeadIcon_CN));
                }

                if (goBtn == preSelect)
                {
                    action();
				}

                // Skips the generic path below, which is for slots 2 to 8.
                continue;
            }

            // Mate id for slot i, taken from the recorder array at the same index.
            int initialMate = recorder.mateequip_panel_mateIds[i];

            Transform parent = parents[i];
            MateEquipmentItem go = parent.Find("item").GetComponent<MateEquipmentItem>();
            mateEquipmentItems.Add(go);

            GameMateDefine gameMateInitial = GameTable.GameMate.GetData().Find(x => x.MateId == initialMate);

			GameObject goBtn2 = parents[i].Find("btn").gameObject;

            // This is the component on the head button itself, not on the slot's item. It is what
            // OnClickBtn fills, because the button is also the gameMateList key.
            MateEquipmentItem mateEquipment2 = goBtn2.GetComponent<MateEquipmentItem>();
            mateEquipmentItems.Add(mateEquipment2);

            CheckShowRedPoint(gameMateInitial.MateId, goBtn2);

            // An opened mate gets its head sprite on the button. Child 1 shows the same sprite at
            // half its native size: a 200x120 sprite ends up 100x60.
            if (GameHelper.Instance.CheckMateIsOpen(gameMateInitial.MateId))
            {
                goBtn2.GetComponent<MateButton>().SetUI(true, gameMateInitial.HeadFrame, LoadSprite(gameMateInitial.HeadIcon_CN));

                Image imageRole = goBtn2.transform.GetChild(1).GetComponent<Image>();
                Sprite headSprite = LoadSprite(gameMateInitial.HeadIcon_CN);
                imageRole.sprite = headSprite;
                imageRole.SetNativeSize();
                imageRole.rectTransform.sizeDelta = imageRole.rectTransform.sizeDelta * 0.5f;
            }
            else
            {
                // A mate that is not open gets the locked button look, and its front image is
                // emptied.
                goBtn2.GetComponent<MateButton>().SetUI(false, gameMateInitial.HeadFrame);

                Image imageRole = GameHelper.FindChildComponent<Image>(goBtn2.transform, "front");
                imageRole.sprite = null;
            }
            gameMateList.Add(goBtn2, gameMateInitial);
            ButtonCustom btn2 = goBtn2.GetComponent<ButtonCustom>();
            // Order matters: claim first, then fill the fragment item, copy the slot picture to
            // the selection, rebuild the model and refresh the equip controls. curGameMate and
            // curMateId are recorded last, and OnClickEquip reads them.
            UnityEngine.Events.UnityAction action2 = delegate() {
                if (gameMateInitial != null)
                {
                    ClaimMate(gameMateInitial, goBtn2);
                    OnClickBtn(mateEquipment2.gameObject);
                    OnClickBtnChange(goBtn2);
                    CreatMateModel(gameMateInitial.MateId);
                    InitEquipmentState(gameMateInitial);
                    mDic.Clear();
                    mDic.Add(mateEquipment2.gameObject, mateEquipment2);
                    curGameMate = gameMateInitial;
                    MusicMgr.Instance.PlayBtnSound("Mate");
                    curMateId = gameMateInitial.MateId;
                }
            };

            if (goBtn2 == preSelect)
            {
                action2();
				}
            else
            {
                btn2.onClick.RemoveAllListeners();
                btn2.onClick.AddListener(action2);
            }
        }

        // Clears the saved selection so a later panel instance starts from slot 1 unless the
        // recorder is set again.
        recorder.mateequip_panel = null;
    }

    /// <summary>
    /// Shows the red point when the mate's state entry equals its hMaxExp and mateRedDic has no
    /// entry for it. For example, with hMaxExp 10, a state of 10 shows it and 9 does not. A mate
    /// with no state entry never gets one.
    /// </summary>
    void CheckShowRedPoint(int mateId, GameObject goBtn)
    {
        int maxExp = GameTable.GameMate.GetData().Find(x => x.MateId == mateId).hMaxExp;
        if (GameHelper.Instance.mateStateDic.ContainsKey(mateId))
        {
            //1.判断按钮是否达到可栓取状态是否有红点
            if (!GameHelper.Instance.mateRedDic.ContainsKey(mateId) && GameHelper.Instance.mateStateDic[mateId] == maxExp)
            {
                goBtn.GetComponent<MateButton>().ShowRedPoint();
            }
        }
    }

    /// <summary>
    /// A tap on a mate whose red point shows (all its fragments collected, not claimed yet) claims
    /// it: the mate is the player's, its head shows and its red point goes.
    /// </summary>
    void ClaimMate(GameMateDefine gameMate, GameObject goBtn)
    {
        // Returns for a mate already in mateRedDic or whose state differs from hMaxExp. The
        // mateRedDic entry written below makes every later tap return here, so a mate is claimed
        // once.
        if (GameHelper.Instance.mateRedDic.ContainsKey(gameMate.MateId) || GameHelper.Instance.mateStateDic[gameMate.MateId] != gameMate.hMaxExp)
        {
            return;
        }
        UIManager.SetMateOwn(gameMate.MateId);
        GameHelper.Instance.mateRedDic[gameMate.MateId] = true;
        goBtn.GetComponent<MateButton>().SetUI(true, gameMate.HeadFrame, LoadSprite(gameMate.HeadIcon_CN));
        goBtn.GetComponent<MateButton>().ShowRedPoint(false);
    }

    /// <summary>
    /// The count reads "equipped/total", for example 3/5 against five fragment rows for the mate.
    /// btnEquip is enabled for an owned mate with finished equipment. goEquiped shows only for the
    /// mate with its equipment on, and goLocked only for a mate not owned.
    /// </summary>
    private void InitEquipmentState(GameMateDefine gameMate)
    {
        int mateId = gameMate.MateId;
        textCount.text = neo.MessageRecorder.Instance.GetEquipCount(mateId) + "/" + GameTable.EquipFragment.GetData().FindAll(x => x.MateId == mateId).Count;
        btnEquip.enabled = neo.MessageRecorder.Instance.GetMateIsHave(mateId) && neo.MessageRecorder.Instance.GetEquipCount(mateId) > 0;
        // Both markers are hidden first so only the branch below decides. An owned mate with
        // nothing equipped shows neither marker.
        goEquiped.SetActive(false);
        goLocked.SetActive(false);
        if (neo.MessageRecorder.Instance.GetMateIsHave(mateId))
        {
            EquipFragmentDefine define = neo.MessageRecorder.Instance.GetMateEquipId(mateId);
            if (define != null)
            {
                goEquiped.SetActive(true);
                // Of goEquiped's first two children, the first is shown and the second hidden.
                goEquiped.transform.GetChild(0).gameObject.SetActive(true);
                goEquiped.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else
        {
            goLocked.SetActive(true);
        }
    }
    /// <summary>
    /// 随机物品位置
    /// </summary>
    private void RandomPos(GameObject go)
    {
        // The integer Random.Range excludes its upper bound, so y moves by -50 to 49: a y of 100
        // lands between 50 and 149. z is reset to 0.
        go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + Random.Range(-50, 50), 0);
    }

    /// <summary>
    /// 克隆item
    /// </summary>
    private GameObject CloneItem(int equipmentId)
    {
        // Returns the existing object that OnClickBtn registered for the id, or null. Nothing is
        // instantiated.
        MateEquipmentItem item;
        if (tempFragments.TryGetValue(equipmentId, out item))
        {
            return item.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Returns the registered item's position in mateEquipmentItems. It returns 0 both for the
    /// first entry and when the id is unknown or the item is not in the list.
    /// </summary>
    private int CheckEquipedFragment(int equipmentId)
    {
        MateEquipmentItem item;
        if (tempFragments.TryGetValue(equipmentId, out item))
        {
            int index = mateEquipmentItems.IndexOf(item);
            if (index >= 0)
            {
                return index;
            }
        }
        return 0;
    }

    /// <summary>
    /// Only deactivates the panel, so its bindings and selection stay for the next activation.
    /// </summary>
    void OnClickBack()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes off any equipped fragment, else puts the mate's on, then refreshes the recorder's
    /// button state and the mate ids before redrawing.
    /// </summary>
    void OnClickEquip()
    {
        // A non-null define means a fragment is equipped, so the tap takes it off; null means
        // nothing is equipped, so it puts one on.
        EquipFragmentDefine define = neo.MessageRecorder.Instance.GetMateEquipId(curGameMate.MateId);
        if (define != null)
        {
            MessageCtrl.TakeOff(curGameMate.MateId, define);
        }
        else
        {
            MessageCtrl.PutOn(curGameMate.MateId);
        }

        neo.MessageRecorder.Instance.UpdateBtnBand();
        GameHelper.Instance.UpdateMateIds();

        InitEquipmentState(curGameMate);
    }


    /// <summary>
    /// Fills the clicked mate's fragment item: the mate of a slot 2 to 8 button, else mate 1
    /// (slot 1's item), with its equipment and the finished count.
    /// </summary>
    void OnClickBtn(GameObject go)
    {
        GameMateDefine gameMate;
        if (!gameMateList.TryGetValue(go, out gameMate))
        {
            gameMate = GameTable.GameMate.GetData().Find(x => x.MateId == 1);
        }
        MateEquipmentItem item = go.GetComponent<MateEquipmentItem>();
        // Only the first id in the mate's equipments list is shown, so the item always displays
        // that one fragment.
        EquipFragmentDefine equipment = GameTable.EquipFragment.GetData().Find(x => x.Id == gameMate.equipments[0]);
        item.OnInit(equipment, neo.MessageRecorder.Instance.GetEquipCount(gameMate.MateId), gameMate, this);
        // Registers the item under its equipment id for CloneItem and CheckEquipedFragment.
        tempFragments[equipment.Id] = item;
    }

    void OnClickBtnChange(GameObject goBtn)
    {
        // Copies the sprite of the Image child beside the clicked button onto the selected
        // button's own Image.
        preSelect.GetComponent<Image>().sprite = goBtn.transform.parent.Find("Image").GetComponent<Image>().sprite;
    }


    /// <summary>
    /// Looks the sprite up by name in the atlas loaded in OnInitData.
    /// </summary>
    public Sprite LoadSprite(string _spriteName)
    {
        return m_spriteAtlas.GetSprite(_spriteName);
    }
    /// <summary>
    /// Rebinds each active child of btnLeft so that tapping it selects a mate. Each child is reset
    /// first: its content is moved back to the origin and its select marker hidden. Unlike the slot
    /// actions, this path does not call ClaimMate.
    /// </summary>
    void SetMateInfo() 
    {
        ltdList.Clear();
        for (int i = 0; i < this.btnLeft.transform.childCount; i++)
        {
            if (this.btnLeft.transform.GetChild(i).gameObject.activeSelf)
            {
                // A copy of the loop index is taken because every listener would otherwise see the
                // loop variable's final value.
                int index = i;
                this.btnLeft.transform.GetChild(i).GetComponent<ButtonCustom>().onClick.RemoveAllListeners();
                Transform child = this.btnLeft.transform.GetChild(i);
                RectTransform rectTransformcontent = child.GetChild(0).GetComponent<RectTransform>();
                GameObject select = child.GetChild(0).GetChild(0).gameObject;

                rectTransformcontent.localPosition = Vector3.zero;
                select.SetActive(false);
                this.btnLeft.transform.GetChild(i).GetComponent<ButtonCustom>().onClick.AddListener(() =>
                {
                    // Walks all children, active or not. For three children with index 1 tapped,
                    // children 0 and 2 are reset and child 1's marker is shown.
                    for (int j = 0; j < this.btnLeft.transform.childCount; j++)
                    {
                        if (index != j)
                        {
                            Transform trans = this.btnLeft.transform.GetChild(j);
                            RectTransform rectTransform = trans.GetChild(0).GetComponent<RectTransform>();
                            GameObject selectBack = trans.GetChild(0).GetChild(0).gameObject;

                            rectTransform.localPosition = Vector3.zero;
                            selectBack.SetActive(false);
                        }
                        else
                        {
                            select.SetActive(true);
                        }
                    }
                    // Child index i picks the i-th enumerated entry of gameMateList and the item
                    // on that entry's button.
                    KeyValuePair<GameObject, GameMateDefine> entry = gameMateList.ToList()[index];
                    int mateId = entry.Value.MateId;
                    preSelect = this.btnLeft.transform.GetChild(index).gameObject;
                    MateEquipmentItem mateEquipment = entry.Key.GetComponent<MateEquipmentItem>();
                    // The tapped arrow child, which OnClickBtnChange paints with its sibling
                    // Image's sprite.
                    GameObject goBtn2 = this.btnLeft.transform.GetChild(index).gameObject;

                    OnClickBtn(mateEquipment.gameObject);
                    OnClickBtnChange(goBtn2);
                    CreatMateModel(mateId);
                    InitEquipmentState(entry.Value);
                    mDic.Clear();
                    mDic.Add(mateEquipment.gameObject, mateEquipment);
                    curGameMate = entry.Value;
                    MusicMgr.Instance.PlayBtnSound("Mate");
                    curMateId = mateId;
                });
            }
        }
    }
    /// <summary>
    /// Replaces the shown model with the prefab for mateId and sets the equipment icon for that
    /// mate.
    /// </summary>
    private void CreatMateModel(int mateId)
    {
        if (modelTrans.childCount > 0)
        {
            // DestroyImmediate removes the old model right away, so only the new model is a child
            // of modelTrans once this call ends. Only the first child is removed.
            DestroyImmediate(modelTrans.GetChild(0).gameObject);
        }

        for (int i = 0; i < GameHelper.Instance.equipMentIds.Count; i++)
        {
            if (GameHelper.Instance.equipMentIds[i].MateId == mateId)
            {
                // The loop does not stop at a match, so the last equipMentIds entry for the mate
                // sets the icon.
                goEquipment.GetComponent<Image>().sprite = LoadSprite(GameHelper.Instance.equipMentIds[i].EquipIcon);
            }
        }

        // The prefab path is built from the id: mate 3 loads Model/3 from Resources.
        Object obj = Resources.Load("Model/" + mateId);
        GameObject go = Instantiate(obj) as GameObject;
        go.transform.SetParent(modelTrans);
        go.transform.localPosition = Vector3.zero;
        // Every model is placed at the holder's origin with no rotation, at 0.6 scale.
        go.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        go.transform.rotation = Quaternion.identity; 

        // Each new model gets fresh touch and control components, set up for this mate id.
        go.AddComponent<TouchStatus>().OnInit();

        gameMateCtrl = go.AddComponent<GameMateCtrl>();
        gameMateCtrl.OnInit(mateId);

    }
    /// <summary>
    /// Cancels each tween still held in ltdList by its uniqueId.
    /// </summary>
    void OnDestroy()
    {
        ltdList.ForEach(x =>
        {
            LeanTween.cancel(x.uniqueId);
        });
    }

	
}
