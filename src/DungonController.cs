/*
 * Drives the dungeon map screen: it lays out one cell object per entry of the level manager's cell
 * list, centres the map on the cell the player stands on, and shows the boss-award box, the owned
 * weapons strip and the coin and talent-point totals. Start builds the dungeon when needed, then
 * calls RefreshAllUI and subscribes to a cell-refresh event and the "BuildDungonMap" event;
 * OnDestroy removes both handlers. RefreshAllUI tears down and rebuilds every cell and weapon
 * item, so it can run again whenever the map changes. Each frame, Update eases the map toward
 * targetPos unless a drag is in progress, and slides the weapon strip toward its scroll target.
 */
using Framework.Common.Guide;
using Framework.Data;
using Framework.ECS;
using Framework.Notice;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Framework.Common.Debug;
using Framework.UI;
using NanoSdk.Utils;
using System.Collections.Generic;
using Framework.Audio;
using UnityEngine.Assertions;
using Logger = Framework.Common.Debug.Logger;
using Http.Proto;
using static DungonManager;

public class DungonController : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public const int TargetScreenHeight = 1136;

    public Button closePassLevelBtn;

    public GameObject passLvPanel;

    public GameObject tips;

    public Button closeTipsBtn;

    public Button openTipsBtn;


    public Button closeTipsMask;

    public Button backBtn;

    public Transform gunParent;
    
    public Text expiredTime;

    public GameObject prefab; // dungon cell prefab
    public RectTransform cellParent;

    /// <summary>
    /// Keyed by a cell's position in cellList, not by its cell ID, so lookups by ID first go
    /// through cellList.IndexOf.
    /// </summary>
    private Dictionary<int, DungonCellController> cellDict = new Dictionary<int, DungonCellController>();
    /// <summary>
    /// Layout records from the level manager that carry col, row and cellInfo; the instantiated
    /// on-screen cells live in cellDict.
    /// </summary>
    private List<DungonCellController> cellList;

    RectTransform canvasRect;
    
    private Vector2 offset;

	private int standInfoID;
	private int mLeftTime;
    private float mLastDelta;

    /// <summary>
    /// Half the canvas size; the stand cell is moved to this point.
    /// </summary>
    private Vector2 centerPos;

	public GameObject boxCanvas;
    public Button openAwardBoxBtn;
    public Button closeAwardBoxBtn;
    public Transform awardParent;
    public GameObject boxIcon_close;
    public GameObject boxIcon_open;

    BossAward bossAward;
    Object bossAwardPrefab;
    Object ownGunPrefab;
    public Button leftBtn;
    public Button rightBtn;
    /// <summary>
    /// Units per second that the weapon strip moves while scrolling.
    /// </summary>
    public float scrollSpeed;
    private bool mIsScroll;
    private float mScrollTargetPosX;
    private List<DungonOwnWeaponItemCtrl> ownGuns;
    /// <summary>
    /// Width of one weapon item; the sizing and scrolling code below uses the same figure as the
    /// literal 140.
    /// </summary>
    public const float gunWidth = 140;
    private RectTransform mScrollContent;

    [SerializeField]
    private Text textGolds;
    [SerializeField]
    private Text textTalentPoint;

    /// <summary>
    /// Runs before Start, so every button handler is wired before the map is first drawn; each
    /// button is optional and is skipped when unassigned.
    /// </summary>
    void Awake()
    {
        passLvPanel.SetActive(false);
        
        if (openAwardBoxBtn != null)
        {
            openAwardBoxBtn.onClick.AddListener(OnPressOpenBoxBtn);
        }
        if (closeAwardBoxBtn != null)
        {
            closeAwardBoxBtn.onClick.AddListener(OnPressCloseBoxBtn);
        }
        if (openTipsBtn != null)
        {
            openTipsBtn.onClick.AddListener(OpenTips);
        }
        if (closeTipsBtn != null)
        {
            closeTipsBtn.onClick.AddListener(CloseTips);
        }
        if (closeTipsMask != null)
        {
            closeTipsMask.onClick.AddListener(CloseTips);
        }

        if (backBtn != null)
        {
            backBtn.onClick.AddListener(OnPressBackBtn);
        }

        if (leftBtn != null)
        {
            leftBtn.onClick.AddListener(OnClickLeftBtn);
        }
        if (rightBtn != null)
        {
            rightBtn.onClick.AddListener(OnClickRightBtn);
        }
        
    }

    // Use this for initialization
    void Start()
    {
        // The weapon strip's content rect, which the left and right buttons scroll.
        mScrollContent = gunParent.GetComponent<RectTransform>();
        canvasRect = GetComponent<RectTransform>();
        // Loaded once here and instantiated per weapon in AddOwnGun.
        ownGunPrefab = Resources.Load<GameObject>("UI/DungonOwnWeaponItem");
        // Opening the dungeon builds its map when there is none, anew when its period is over; a
        // kind the tables lack builds none, and the screen is left.
        if (DungonManager.Instance.GetDungonDict() == null && !DungonManager.Instance.BuildDungon(DungonLevelManager.Instance.GetLeftTime() <= 0))
        {
            // Leaves for the main scene and returns early, so no listeners are subscribed and
            // nothing is drawn.
            OnPressBackBtn();
            return;
        }
        RefreshAllUI();
        // Both subscriptions use the same delegates that OnDestroy removes.
        ListenerExtension.AddListener<int, int>(LevelChengeEvent.ON_REFRESH_DUNGON_CELL, OnRefreshDungonCell);
        // The map is drawn again whenever the dungeon records a passed cell.
        DEventSys.Instance.AddListener("BuildDungonMap", RefreshAllUI);
        
    }

    /// <summary>
    /// Rebuilds the whole screen from the level manager's current data; called from Start and again
    /// each time "BuildDungonMap" is raised.
    /// </summary>
    private void RefreshAllUI()
    {
        expiredTime.text = DungonLevelManager.Instance.GetExpiredTimeStr();
        cellList = DungonLevelManager.Instance.GetCellList();

        DrawLine.Instance.Init(cellList);
        // Old cells and weapon items are cleared first, so a repeated refresh never stacks
        // duplicates.
        ClearCell();
        ClearAllGun();

        for (int i = 0; i < cellList.Count; i++)
        {
            GameObject dungonCell = GameObject.Instantiate(prefab);
            dungonCell.transform.SetParent(cellParent, false);
            DungonCellController ctrol = dungonCell.GetComponent<DungonCellController>();
            ctrol.Init(cellList[i]);
            // The key i matches the cell's index in cellList, which the Show*Cell methods rely on.
            cellDict[i] = ctrol;
        }

        //////////////////// Caculate cellParent size ////////////////////
        int[] bound = new int[] { 0, 0 };    // col, row
        // Finds the largest column and row; for a max col of 4 and a max row of 2 the parent
        // becomes 600 by 400.
        for (int i = 0; i < cellList.Count; i++)
        {
            DungonCellController cell = cellList[i];
            bound[0] = bound[0] < cell.col ? cell.col : bound[0];
            bound[1] = bound[1] < cell.row ? cell.row : bound[1];
        }

        cellParent.sizeDelta = new Vector2(200 + 100*bound[0], 200 + 100*bound[1]);

		standInfoID = DungonLevelManager.Instance.GetStandIndex();  // current cell id

		// Sets a first position from the stand cell's column; the anchoredPosition assignment
		// further down then centres the stand cell.
		CaculateStandIndexPos(standInfoID);
        
        bossAward = DungonLevelManager.Instance.DungonInfo.BossAward;
        // When the dungeon carries a boss award, its button is shown and the award box is filled
        // and opened right away.
        if (bossAward != null)
        {
            openAwardBoxBtn.gameObject.SetActive(true);
            OnPressOpenBoxBtn();
        }
        else
        {
            openAwardBoxBtn.gameObject.SetActive(false);
        }



		boxCanvas.SetActive (false);
        
        ShowOwnGun();

		// The three passes run in this order, so a cell that is in more than one list ends with
		// the state of the last pass that touched it: seen over broken over passed.
		ShowSelectedCell(DungonLevelManager.Instance.reachedCellIDList);
		ShowBrokenCell (DungonLevelManager.Instance.brokenCellIDList);
		ShowSeeCell (DungonLevelManager.Instance.seeCellIDList);

		centerPos = new Vector2(canvasRect.sizeDelta.x / 2, canvasRect.sizeDelta.y / 2);
        int standCellIndex = 0;
        // If no cell has the stand ID, standCellIndex stays 0 and the map centres on the first
        // cell.
        for (int i = 0; i < cellList.Count; i++)
        {
            if (cellList[i].cellInfo.ID == standInfoID)
            {
                standCellIndex = i;
            }
        }
		// Subtracting the cell's local position puts the stand cell at the canvas centre: for a
		// 640 by 1136 canvas the centre is (320, 568), and a cell at (300, 100) gives the parent
		// (20, 468).
		cellParent.anchoredPosition = centerPos - new Vector2(cellDict[standCellIndex].rectTransform.localPosition.x, cellDict[standCellIndex].rectTransform.localPosition.y);
		// targetPos is set only here, so Update keeps the map at this centred position.
		targetPos = cellParent.anchoredPosition;

        // Scans the login result's currencies and writes coins and talent points; amounts are cast
        // to int for display.
        var hardCurrencies = SceneRoot.Instance.LoginRet.HardCurrency;
        if (hardCurrencies != null)
        {
            for (int i = 0; i < hardCurrencies.Count; i++)
            {
                HardCurrency hc = hardCurrencies[i];
                if (hc.Name == (int)Global.CurrencyType.Coin)
                {
                    int golds = (int)hc.Amount;
                    textGolds.text = golds.ToString();
                }
                if (hc.Name == (int)Global.CurrencyType.TalentPoint)
                {
                    int tp = (int)hc.Amount;
                    textTalentPoint.text = tp.ToString();
                }
            }
        }
    }

    
    /// <summary>
    /// Destroy is deferred to the end of the frame, so the children keep their indices during the
    /// loop and every one of them is reached.
    /// </summary>
    private void ClearCell()
    {
        cellDict.Clear();
        for (int i = 0; i < cellParent.childCount; i++)
        {
			GameObject.Destroy(cellParent.GetChild (i).gameObject);
        }

    }

	private void ClearAllGun(){
		for (int i = 0; i < gunParent.childCount; i++) {
			GameObject.Destroy (gunParent.GetChild (i).gameObject);
		}
	}

	/**
	 * right side cells are arranged normally, but left side cells are arranged in reversed order!
	 * so, column's arrange logic should be split into 2 sides.
	 */
	void CaculateStandIndexPos(int standInfoID){
        int centerColCount = 0; // item counts along x axis
        
        for (int i = 0; i < cellList.Count; i++)
		{
			if(cellList[i].cellInfo.ID == standInfoID){
				centerColCount = cellList[i].col;
			}
        }

        offset = new Vector2((canvasRect.sizeDelta.x/2) - (cellParent.sizeDelta.x/2),
                             (canvasRect.sizeDelta.y/2) - (cellParent.sizeDelta.y/2));

		cellParent.localPosition = new Vector3 (83 - 102 * (float)centerColCount, 59, 0);
    }

    /// <summary>
    /// Moves the map at dragSpeed units per second toward targetPos while no drag is active;
    /// because targetPos only changes on refresh, the map springs back to the stand cell after each
    /// drag.
    /// </summary>
    void Update()
    {
        if (!mIsDragBg)
        {
            cellParent.anchoredPosition = Vector2.MoveTowards(cellParent.anchoredPosition, targetPos, dragSpeed * Time.deltaTime);
        }
        float mScrollDelta = 0;
        if (mIsScroll)
        {
            mScrollDelta = Time.deltaTime * scrollSpeed;
            mScrollContent.anchoredPosition = Vector2.MoveTowards(mScrollContent.anchoredPosition, new Vector2(mScrollTargetPosX, mScrollContent.anchoredPosition.y), mScrollDelta);
            Logger.InfoFormat("this time, moved {0} units. left {1}!", mScrollDelta, Mathf.Abs(mScrollContent.anchoredPosition.x - mScrollTargetPosX));
            // Scrolling stops once the remaining distance is no larger than this frame's step, so
            // the last frame lands on the target.
            if (Mathf.Abs(mScrollContent.anchoredPosition.x - mScrollTargetPosX) <= mScrollDelta)
            {
                mIsScroll = false;
            }
        }
    }

    #region draggable

    Vector2 targetPos;
    /// <summary>
    /// Units per second for the spring back in Update.
    /// </summary>
    float dragSpeed = 5000f;
    private bool mIsDragBg;

    /// <summary>
    /// 开始拖拽关卡面板
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        mIsDragBg = true;
    }

    /// <summary>
    /// 拖拽关卡面板
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        // Applies the pointer delta straight to the map's position and forces z to 0.
        cellParent.localPosition = new Vector3(cellParent.localPosition.x + eventData.delta.x, cellParent.localPosition.y + eventData.delta.y, 0);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Clearing the flag hands the map back to Update's spring toward targetPos.
        mIsDragBg = false;
    }

    #endregion
    
    /// <summary>
    /// If the manager's stand cell is still preStandInfoID, that cell is marked passed and the goto
    /// cell becomes the stand; otherwise the goto cell is marked passed and then stand, so it ends
    /// as the stand. The first argument drops the last three digits, so 100101 gives 100. The
    /// marking runs only when GotoLevelCtrler invokes the callback.
    /// </summary>
    private void OnRefreshDungonCell(int gotoCellInfoID,int preStandInfoID)
    {
        int preCellInfoID;

        DungonCellController preCellCtrl;

        if (DungonLevelManager.Instance.GetStandIndex() == preStandInfoID)
        {
            preCellInfoID = preStandInfoID;
        }
        else
        {
            preCellInfoID = gotoCellInfoID;
        }

        GotoLevelCtrler.Instance.Init(gotoCellInfoID / 1000, gotoCellInfoID,
            () =>
            {
                foreach (var item in cellList)
                {
                    if (item.cellInfo.ID == preCellInfoID)
                    {
                        preCellCtrl = cellDict[cellList.IndexOf(item)];
                        preCellCtrl.SetToSourceImage(DungonCellState.Passed);
                    }
                }

                foreach (var item in cellList)
                {
                    if (item.cellInfo.ID == gotoCellInfoID)
                    {
                        var gotoCellCtrl = cellDict[cellList.IndexOf(item)];
                        gotoCellCtrl.SetToSourceImage(DungonCellState.Stand);
                    }
                }
            }
        );
    }

    /// <summary>
    /// ID列表里面对应的格子设置为选中状态
    /// </summary>
    private void ShowSelectedCell(List<int> indexList)
    {
        // Marks every cell whose ID is in the list as passed; a repeated ID just sets the same
        // state again.
        foreach (var item in indexList)
        {
            foreach (var item2 in cellList)
            {
                if (item2.cellInfo.ID == item)
                {
                    cellDict[cellList.IndexOf(item2)].SetToSourceImage(DungonCellState.Passed);
                }
            }
        }
    }
    /// <summary>
    /// 损毁的组件
    /// </summary>
    /// <param name="indexList"></param>
    private void ShowBrokenCell(List<int> indexList)
    {
        foreach (var item in indexList)
        {
            foreach (var item2 in cellList)
            {
                if (item2.cellInfo.ID == item)
                {
                    // Skips cells that have no on-screen object in cellDict.
                    if (cellDict.ContainsKey(cellList.IndexOf(item2)))
                    {
                        cellDict[cellList.IndexOf(item2)].SetToSourceImage(DungonCellState.Select);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 视野范围
    /// </summary>
    /// <param name="indexList"></param>
    private void ShowSeeCell(List<int> indexList)
    {
        foreach (var item in indexList)
        {
            foreach (var item2 in cellList)
            {
                if (item2.cellInfo.ID == item)
                {
					if (cellDict.ContainsKey (cellList.IndexOf (item2))) {
						cellDict [cellList.IndexOf (item2)].SetToSourceImage (DungonCellState.CanSee);
					}
                }
            }
        }
    }

    private void ShowOwnGun()
    {
        ResetOwnGunBullets();
    }

    /// <summary>
    /// With no kits, a pistol entry with Amount 6 is added to the returned list; a kit whose Amount
    /// is 0 is reset to its MaxAmount. The strip is made 140 units wide per kit.
    /// </summary>
    private void ResetOwnGunBullets()
    {
        List<ItemRet> tKitList = SceneRoot.Instance.DB.GetKitList();

        if (tKitList.Count <= 0)
        {
            tKitList.Add(new ItemRet() { Id = (int)GunType.pistol, Amount = 6 });
        }
        for (int i = 0; i < tKitList.Count; i++)
        {
            ItemRet tInfo = tKitList[i];
            if (tInfo.Amount == 0)
            {
                tInfo.Amount = tInfo.MaxAmount;
            }
        }

        foreach (var item in tKitList)
        {
            AddOwnGun(item.Id);
        }

        mScrollContent.sizeDelta = new Vector2(tKitList.Count * 140, mScrollContent.sizeDelta.y);
    }

    private void AddOwnGun(int weaponID)
    {
        // Looks the weapon up again by ID rather than using the list entry.
        ItemRet weaponInfo = SceneRoot.Instance.DB.GetKit(weaponID);
        var go = Object.Instantiate(ownGunPrefab) as GameObject;
        go.transform.SetParent(gunParent, false);
        DungonOwnWeaponItemCtrl tCtrl = go.GetComponent<DungonOwnWeaponItemCtrl>();
        tCtrl.Init(weaponInfo);
    }

    private void OnPressBackBtn()
    {
        // Sets the flag on MainMenuPanel before the main scene is loaded.
        MainMenuPanel.isRetrunFromGamePlay = true;
        LoadingSceneManager.LoadScene("main");
    }

    /// <summary>
    /// Builds the award list with a copy of the boss award first, followed by each reward whose
    /// Amount is above 0, and fills that many award slots in order. One boss award plus two
    /// positive rewards needs at least three slots; spare slots are left as they are. If there are
    /// fewer slots than awards, the counts are logged and no slot is filled, but the box still
    /// opens.
    /// </summary>
    private void OnPressOpenBoxBtn()
    {
        int lCells = awardParent.childCount;

        //  get a valid boss award list
        List<BossAward> lBossAwards = new List<BossAward>();
        BossAward lBA = new BossAward();
        lBA.Amount = DungonLevelManager.Instance.DungonInfo.BossAward.Amount;
        lBA.CurrencyType = DungonLevelManager.Instance.DungonInfo.BossAward.CurrencyType;
        lBossAwards.Add(lBA);
        
        for (int j = 0; j < DungonLevelManager.Instance.DungonInfo.RewardList.Count; j++)
        {
            if (DungonLevelManager.Instance.DungonInfo.RewardList[j].Amount > 0)
            {
                lBossAwards.Add(DungonLevelManager.Instance.DungonInfo.RewardList[j]);
            }
        }

        if (lCells >= lBossAwards.Count)
        {
            for (int i = 0; i < lBossAwards.Count; i++)
            {
                DungonAwardItemCtrl tmpCtrl = awardParent.GetChild(i).GetComponent<DungonAwardItemCtrl>();
                tmpCtrl.ShowDungonInfo(lBossAwards[i]);
            }
        }
        else
        {
            DebugUtils.LogError("cells: " + awardParent.childCount);
            DebugUtils.LogError("awards:" + lBossAwards.Count);
            DebugUtils.LogError("不相等啊");
        }
        OpenBoxCanvas();
    }

    /// <summary>
    /// Toggles the canvas and both icons rather than setting them, so it pairs with OpenBoxCanvas,
    /// which flips the icons the other way.
    /// </summary>
    private void OnPressCloseBoxBtn()
    {
        CloseTips();
        boxCanvas.SetActive(!boxCanvas.activeSelf);
        boxIcon_close.SetActive(!boxIcon_close.activeSelf);
        boxIcon_open.SetActive(!boxIcon_open.activeSelf);
    }

    private void OpenBoxCanvas()
    {
        AudioManager.Instance.PlaySfx(311);
        boxCanvas.SetActive(true);
        boxIcon_close.SetActive(!boxIcon_close.activeSelf);
        boxIcon_open.SetActive(!boxIcon_open.activeSelf);
    }

    private void OpenTips()
    {
        tips.SetActive(true);
    }
    private void CloseTips()
    {
        tips.SetActive(false);
    }

    private void OnClickLeftBtn()
    {
        mIsScroll = true;
        // Moves one item left, clamped between min(840 - width, 0) and 0; with 10 guns the width
        // is 1400, so the limit is -560, which leaves six items showing at the far end.
        mScrollTargetPosX = Mathf.Clamp(mScrollContent.anchoredPosition.x - 140, Mathf.Min(-mScrollContent.sizeDelta.x + 6 * 140, 0), 0);
    }

    private void OnClickRightBtn()
    {
        mIsScroll = true;
        mScrollTargetPosX = Mathf.Clamp(mScrollContent.anchoredPosition.x + 140, Mathf.Min(-mScrollContent.sizeDelta.x + 6 * 140, 0), 0);
    }

    private void QuitToMain()
    {
        passLvPanel.SetActive(false);
        for (int i = 0; i < gunParent.childCount; i++)
        {
            // Destroys the weapon items at once, before the scene load begins.
            GameObject.DestroyImmediate(gunParent.GetChild(i).gameObject);
        }
        LoadingSceneManager.LoadScene("main");
    }

    /// <summary>
    /// Unsubscribes with the same delegates that Start added, so neither event reaches this object
    /// after it is gone.
    /// </summary>
    private void OnDestroy()
    {
        ListenerExtension.RemoveListener<int, int>(LevelChengeEvent.ON_REFRESH_DUNGON_CELL, OnRefreshDungonCell);
        DEventSys.Instance.RemoveListener("BuildDungonMap", RefreshAllUI);
    }
}
