/*
 * Puts up an in-game IMGUI panel that reads the shooter's live camera and targets and writes them
 * back into the level's data through the various *_Modify writers. Start caches the shooter, its
 * target manager, the targets' root and the level's row, and Update keeps the manager, the root
 * and the round label current. The save actions share one path: ModifyTargetData snapshots each
 * live target's body values into TargetDataDefine rows, and ModifyLevelRoundData2Excel writes
 * those rows per target and for the current round; the full target save also adds the target-group
 * and follow data. Loading a physics solution first puts back the bodies recorded at the previous
 * load, then applies the parsed JSON to the initial targets. mSaveResult is the status line that
 * most actions report to.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using quarolio;


public class CameraMoveController : MonoBehaviour {

	public float moveSpeed = 1.5f;
	public float rotateSpeed = 15f;
    public float personHeight = 0.8f;

    private float rotateX = 90f;
	private float rotateY = 0;
	/// <summary>
	/// Root of the scene's targets, taken from GM and retaken each frame while null; it carries the
	/// ChangeCameraDataCtrl that both refresh buttons read from, and it is handed to
	/// TargetData_Modify.Init on every round save.
	/// </summary>
	Transform mTargetGroup;
	/// <summary>
	/// Looked up only in Start, so if no Shooter exists at that moment it stays null, and so does
	/// mTargetMgr; the check, save and load buttons then return without doing anything.
	/// </summary>
	Shooter mShooter;
	Vector3 offsetVec;
    /// <summary>
    /// The level chosen in the menu, read once; it keys both the level row lookup and the per-round
    /// physics writes.
    /// </summary>
    int mLevelID;

	/// <summary>
	/// Text of the field beside the 刷新目标 button; int.Parse throws on empty or non-numeric text when
	/// that button is pressed.
	/// </summary>
	string mTargetId;
	string mFov;
	string mShadowHeigh;
	/// <summary>
	/// Starts false, so only the toggle button shows until it is pressed.
	/// </summary>
	bool mShowGui = false;
	float fovAspect;
    /// <summary>
    /// The target last refreshed by its typed id, which the refresh button reloads.
    /// </summary>
    int saveTargetIndex = 0;	//目标属性 - 被击中目标的集合ID（最大设置为7，在CameraMoveController脚本里没有目标组8的任何属性，默认前7个）
    int lastTargetGroupID;		//目标属性 - 被击中目标的集合ID（最大设置为8，在CameraMoveController脚本里有目标组8的所有属性，即默认8个+8）
	/// <summary>
	/// Bound to an editable text field; the check button writes a comma-separated id list here and
	/// the save and load actions write their outcome.
	/// </summary>
	string mSaveResult;
    string mRound;
    /// <summary>
    /// JSON typed into the tall text field and read by PressBtn_LoadPhysicPlayData as an
    /// ObjToJson&lt;PhysicPlay&gt; object whose Items list holds one entry per target.
    /// </summary>
    string physicPlayShapStr;
    /// <summary>
    /// Body values the targets had just before the last solution was applied, so the next load can
    /// put them back first; null until the first load.
    /// </summary>
    private List<TargetDataDefine> mTempPhysicPlayTargets;

    /// <summary>
    /// Taken from the shooter and retried each frame while null; CurRound reports round 0 while it
    /// is missing.
    /// </summary>
    TargetManager mTargetMgr;

    /// <summary>
    /// Looked up once in Start; the camera and round saves write this row back whole, and its
    /// openRigiBody and moveRigiBody strings are turned into per-target dictionaries for the round
    /// data.
    /// </summary>
    private LevelDefine mLevelData;

    // Use this for initialization: the scene's shooter and its targets, and the level being edited.
    void Start()
    {
        mShooter = FindObjectOfType<Shooter>();
        mTargetMgr = GetTargetManager();
        mTargetGroup = GM.trans_target;
        mLevelID = GameMenuInst.m_iChallengelID;
        mLevelData = DBManager.Instance.Tables.GetLevelByID(mLevelID);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateCurRound();

    }

    void UpdateCurRound()
    {
        // The battle may start after the tool: its targets' root and manager are taken once they are there.
        if (mTargetGroup == null)
            mTargetGroup = GM.trans_target;
        if (mTargetMgr == null)
            mTargetMgr = GetTargetManager();
        if (mTargetMgr == null)
            return;
        // The round id is read from the game logic every frame.
        var roundID = mTargetMgr.GetGameLogicEngine().CurRoundID();
        // Only rounds 1 to 3 change the label, e.g. round 2 gives 第2轮; any other id, including 0,
        // leaves the last label in place.
        if (roundID < 1 || roundID > 3)
            return;
        mRound = "第" + roundID.ToString() + "轮";
    }

    TargetManager GetTargetManager()
    {
        // Null while there is no shooter, so each caller checks the result.
        return mShooter != null ? mShooter.targetMgr : null;
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, so the styles and layout are rebuilt on each
        // call.
        GUIStyle style = new GUIStyle();
        style.fontSize = 30;
        style.normal.background = null;    //设置背景填充  
        style.normal.textColor = new Color(1, 0, 0);   //设置字体颜色

        GUI.Box(new Rect(Screen.width * 0.4f, Screen.height * 0.05f, Screen.width * 0.2f, Screen.height * 0.8f), "");
        // The button flips mShowGui once per press.
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), "显示/关闭", style))
        {
            mShowGui = !mShowGui;
        }
        if (!mShowGui)
        {
            return;
        }

        style.normal.textColor = new Color(0, 0, 1);   //设置字体颜色

        // Running vertical offset; each row adds 5% of the screen height, so on a 1080-pixel
        // screen the rows sit 54 pixels apart.
        float YPos = 0f;
        style.fontSize = 20;
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "检查关卡物理属性", style))
        {
            PressBtn_OpenRigibody();
        }
        YPos += (Screen.height * 0.05f);

        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "刷新当前目标", style))
        {
            PressBtn_RefreshTarget();
        }
        YPos += (Screen.height * 0.05f);
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "新的一轮开始", style))
        {
            PressBtn_NewRoundStart();
        }
        YPos += (Screen.height * 0.05f);
        style.fontSize = 20;
        GUIStyle textFieldStyle = new GUIStyle();
        textFieldStyle.normal.background = null;//设置背景填充  
        textFieldStyle.normal.textColor = new Color(1, 1, 1);   //设置字体颜色
        textFieldStyle.fontSize = 20;

        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "保存相机数据", style))
        {
            PressBtn_SaveCameraData();
        }
        YPos += (Screen.height * 0.05f);
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "保存目标属性", style))
        {
            PressBtn_SaveTargetData();
        }
        YPos += (Screen.height * 0.05f);
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f + YPos, Screen.width * 0.2f, Screen.height * 0.05f), "加载物理解题方案", style))
        {
            PressBtn_LoadPhysicPlayData();
        }
        YPos += (Screen.height * 0.05f);
        // TextField returns the edited text, so assigning it back is what keeps the user's typing.
        mSaveResult = GUI.TextField(new Rect(Screen.width * 0.4f + 5, Screen.height * 0.05f + YPos, Screen.width * 0.2f - 10, Screen.height * 0.05f), mSaveResult, textFieldStyle);
        YPos += (Screen.height * 0.05f);
        physicPlayShapStr = GUI.TextField(new Rect(Screen.width * 0.4f + 5, Screen.height * 0.05f + YPos, Screen.width * 0.2f - 10, Screen.height * 0.25f), physicPlayShapStr, textFieldStyle);

        // Same height as the physics field but in a column to the left of the panel.
        mTargetId = GUI.TextField(new Rect(Screen.width * 0.15f + 5, Screen.height * 0.05f + YPos, Screen.width * 0.15f - 5, Screen.height * 0.05f), mTargetId, textFieldStyle);
        if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.05f + YPos, Screen.width * 0.09f, Screen.height * 0.05f), "刷新目标", style))
        {
            var modify = mTargetGroup.GetComponent<ChangeCameraDataCtrl>();
            // The id is stored before the read so 刷新当前目标 later reloads the same target; a parse
            // failure throws before saveTargetIndex changes, and mTargetGroup must already be set
            // and carry a ChangeCameraDataCtrl.
            saveTargetIndex = int.Parse(mTargetId);
            modify.ReadTargetData(saveTargetIndex);
        }
    }

    // Shows the level's targets whose rigid body is open (a body shape other than 0).
    void PressBtn_OpenRigibody()
    {
        if (mShooter == null)
            return;
        // E.g. targets 3 and 7 with non-zero shapes give XY_3,XY_7, in the dictionary's
        // enumeration order; with none the status line becomes empty.
        mSaveResult = string.Join(",", mShooter.targetDatas.Values.Where(td => td.rigibodyShape != 0).Select(td => "XY_" + td.id));
    }

    void PressBtn_RefreshTarget()
    {
        var modify = mTargetGroup.GetComponent<ChangeCameraDataCtrl>();
        // Uses saveTargetIndex, which stays 0 until an id has been refreshed through the text
        // field.
        modify.ReadTargetData(saveTargetIndex);
    }

    // Saves the shooter's camera (position, rotation, field of view) into the level's row.
    void PressBtn_SaveCameraData()
    {
        if (mShooter == null || mLevelData == null)
            return;

        Camera eye = mShooter.GetEyeCamera();
        // eulerAngles gives each angle in the 0 to 360 range, so a camera tilted 10 degrees up
        // saves rotX as 350.
        Vector3 pos = eye.transform.position, rot = eye.transform.eulerAngles;
        mLevelData.posX = pos.x; mLevelData.posY = pos.y; mLevelData.posZ = pos.z;
        mLevelData.rotX = rot.x; mLevelData.rotY = rot.y; mLevelData.rotZ = rot.z;
        // The field of view is truncated, e.g. 59.9 is saved as 59.
        mLevelData.fov = (int)eye.fieldOfView;
        // The whole row is written out, so any other change made to mLevelData in memory goes out
        // with it.
        ModifyLevelData(mLevelData);
        mSaveResult = "保存成功";
    }

    void PressBtn_SaveTargetData()
    {
        if (mShooter == null)
            return;

        var targets = mShooter.targetDatas;
        if (targets == null || targets.Count == 0)
            return;

        List<TargetDataDefine> modifyTargets = new List<TargetDataDefine>();
        List<TargetGroupDefine> modifyDefines = new List<TargetGroupDefine>();
        foreach (var kvp in targets)
        {
            // Each target's id is also tried as a target-group id; ids with no group template add
            // no group row.
            ModifyTargetData(kvp.Value, modifyTargets);
            SaveTargetGroup(kvp.Value.id, modifyDefines);
        }

        ModifyTargetData2Excel(modifyTargets, modifyDefines);
    }

    /// <summary>
    /// Writes saved body values back onto the scene's targets and into the shared templates, matched
    /// by id. Ids with no template are skipped there. A null or empty list only reports failure.
    /// </summary>
    void ReplaySameTargetInfo(List<TargetDataDefine> targetList, Dictionary<int, TargetData> liveTargets)
    {
        if (targetList == null || targetList.Count == 0)
        {
            mSaveResult = "保存失败";
            return;
        }

        foreach (var modifyTarget in targetList)
        {
            TargetData live;
            // Targets missing from the scene are skipped on the live side but their template is
            // still updated.
            if (liveTargets.TryGetValue(modifyTarget.id, out live))
                ChangeCameraDataCtrl.Apply(modifyTarget, live);

            var td = EnumTemplates<TargetDataDefine>.GetTemplate(modifyTarget.id);
            if (td == null)
                continue;

            td.bodyShape = modifyTarget.bodyShape;
            td.bodyMass = modifyTarget.bodyMass;
            td.bodyFriction = modifyTarget.bodyFriction;
            td.bodyElasticity = modifyTarget.bodyElasticity;
            td.bodyLinearDamping = modifyTarget.bodyLinearDamping;
            td.bodyAngularDamping = modifyTarget.bodyAngularDamping;
            td.bodyGravity = modifyTarget.bodyGravity;
            td.bodyAngularVelocity = modifyTarget.bodyAngularVelocity;
        }
    }

    // Saves the round on show: its targets' body values, and the level's opened and moved rigid bodies, under the round.
    void PressBtn_NewRoundStart()
    {
        if (mShooter == null || mLevelData == null)
            return;

        // The round is read at press time from CurRound, so a save with no target manager goes
        // under round 0.
        var targets = mShooter.targetDatas;
        if (targets == null || targets.Count == 0)
            return;

        List<TargetDataDefine> modifyTargets = new List<TargetDataDefine>();
        foreach (var kvp in targets)
            ModifyTargetData(kvp.Value, modifyTargets);
        ModifyLevelRoundData2Excel(modifyTargets, mLevelID, CurRound(), TargetOpenRigiBody.GetTargetRigiBodyDict(mLevelData.openRigiBody), TargetOpenRigiBody.GetTargetRigiBodyDict(mLevelData.moveRigiBody));
        mSaveResult = "保存成功";
    }

    int CurRound()
    {
        return mTargetMgr != null ? mTargetMgr.GetGameLogicEngine().CurRoundID() : 0;
    }

    void PressBtn_LoadPhysicPlayData()
    {
        // An empty field does nothing, and the undo list is left untouched.
        if (string.IsNullOrEmpty(physicPlayShapStr))
            return;

        if (mShooter == null)
            return;

        // Solutions are applied to the targets the shooter started with, keyed by target id.
        var targets = mShooter.initTargetsData;
        if (targets == null || targets.Count == 0)
            return;

        // The first load only creates the undo list; each later load first restores what the
        // previous load recorded, so solutions do not pile on top of each other.
        if (mTempPhysicPlayTargets == null)
        {
            mTempPhysicPlayTargets = new List<TargetDataDefine>();
        }
        else
        {
            // 还原成最开始的course_xy的perfab物理属性
            ReplaySameTargetInfo(mTempPhysicPlayTargets, targets);
        }

        // Cleared only after the restore above has used it.
        mTempPhysicPlayTargets.Clear();

        try
        {
            // 读取并应用serialize内置的物理解题方案
            List<PhysicPlay> testSerlist = JsonUtility.FromJson<ObjToJson<PhysicPlay>>(physicPlayShapStr).Items;

            foreach (var physicPlay in testSerlist)
            {
                // Null entries and ids not among the initial targets are skipped.
                if (physicPlay != null && targets.ContainsKey(physicPlay.id))
                {
                    var td = targets[physicPlay.id];
                    // The body values are recorded before being overwritten, which is what the
                    // next load restores.
                    TargetDataDefine modifyTD = new TargetDataDefine();
                    modifyTD.ID = physicPlay.id;
                    modifyTD.bodyShape = td.rigibodyShape;
                    modifyTD.bodyMass = td.rigibodyMass;
                    modifyTD.bodyFriction = td.rigibodyFriction;
                    modifyTD.bodyElasticity = td.rigibodyElasticity;
                    modifyTD.bodyLinearDamping = td.rigibodyLinearDamping;
                    modifyTD.bodyAngularDamping = td.rigibodyAngularDamping;
                    modifyTD.bodyGravity = td.rigibodyUseGravity == false ? 0 : 1;
                    modifyTD.bodyAngularVelocity = td.rigibodyangularVelocity == false ? 0 : 1;
                    mTempPhysicPlayTargets.Add(modifyTD);

                    td.leftconstraintType = physicPlay.leftconstraintType;
                    td.leftconstraintMinX = physicPlay.leftconstraintMinX;
                    td.leftconstraintMaxX = physicPlay.leftconstraintMaxX;
                    td.leftconstraintMinY = physicPlay.leftconstraintMinY;
                    td.leftconstraintMaxY = physicPlay.leftconstraintMaxY;
                    td.leftconstraintMinZ = physicPlay.leftconstraintMinZ;
                    td.leftconstraintMaxZ = physicPlay.leftconstraintMaxZ;

                    td.upconstraintType = physicPlay.upconstraintType;
                    td.upconstraintMinX = physicPlay.upconstraintMinX;
                    td.upconstraintMaxX = physicPlay.upconstraintMaxX;
                    td.upconstraintMinY = physicPlay.upconstraintMinY;
                    td.upconstraintMaxY = physicPlay.upconstraintMaxY;
                    td.upconstraintMinZ = physicPlay.upconstraintMinZ;
                    td.upconstraintMaxZ = physicPlay.upconstraintMaxZ;

                    td.downconstraintType = physicPlay.downconstraintType;
                    td.downconstraintMinX = physicPlay.downconstraintMinX;
                    td.downconstraintMaxX = physicPlay.downconstraintMaxX;
                    td.downconstraintMinY = physicPlay.downconstraintMinY;
                    td.downconstraintMaxY = physicPlay.downconstraintMaxY;
                    td.downconstraintMinZ = physicPlay.downconstraintMinZ;
                    td.downconstraintMaxZ = physicPlay.downconstraintMaxZ;

                    td.rightconstraintType = physicPlay.rightconstraintType;
                    td.rightconstraintMinX = physicPlay.rightconstraintMinX;
                    td.rightconstraintMaxX = physicPlay.rightconstraintMaxX;
                    td.rightconstraintMinY = physicPlay.rightconstraintMinY;
                    td.rightconstraintMaxY = physicPlay.rightconstraintMaxY;
                    td.rightconstraintMinZ = physicPlay.rightconstraintMinZ;
                    td.rightconstraintMaxZ = physicPlay.rightconstraintMaxZ;

                    // resetConstraints runs after all four constraint sets are copied and before
                    // the body values change.
                    td.resetConstraints();
                    td.rigibodyShape = physicPlay.bodyShape;
                    td.rigibodyMass = physicPlay.bodyMass;
                    td.rigibodyFriction = physicPlay.bodyFriction;
                    td.rigibodyElasticity = physicPlay.bodyElasticity;
                    td.rigibodyLinearDamping = physicPlay.bodyLinearDamping;
                    td.rigibodyAngularDamping = physicPlay.bodyAngularDamping;
                    // Only 1 means on, so a value such as 2 turns gravity off.
                    td.rigibodyUseGravity = physicPlay.bodyGravity == 1 ? true : false;
                    td.rigibodyangularVelocity = physicPlay.bodyAngularVelocity == 1 ? true : false;
                    td.repeatColliderId = physicPlay.repeatColliderId;
                    td.repeatDistance = physicPlay.repeatDistance;
                }
            }

            // Reported even when no entry matched any target.
            mSaveResult = "加载物理方案成功";
        }
        catch (Exception)
        {
            mSaveResult = "加载物理方案失败";
        }

    }

    private void SaveTargetData(TargetData td, int targetID, List<TargetDataDefine> modifyTargets, List<TargetGroupDefine> modifyTargetGroups)
    {
        if (targetID == 77)   // 瞬移靶
        {
            var target = mShooter.MShootTargets["XY_run_77_sky"];
            var targetData = target.GetComponent<TargetData>();
        }
        else if (targetID == 13)   // 猴子对镜瞬移靶
        {
            var target1 = mShooter.MShootTargets["XY_jEa13_LH"];
            var target2 = mShooter.MShootTargets["XY_jEa13_RH"];

            var targetData1 = target1.GetComponent<TargetData>();
            var targetData2 = target2.GetComponent<TargetData>();
        }
        else
        {
            var modifyDefine = ChangePropertyCtrl.TargetDataToTargetDataDefine(td, targetID);
            ModifyTargetData(td, modifyTargets);
        }
    }

    /// <summary>
    /// Adds a layout row for the target group whose id is targetID, built from its scene object
    /// named XY_{id}_{name}, e.g. XY_5_abc for group 5 named abc; it adds nothing when there is no
    /// group template, no such object, or the object's TargetData is missing or has a non-zero
    /// TargetGroupID.
    /// </summary>
    private void SaveTargetGroup(int targetID, List<TargetGroupDefine> modifyTargetGroups)
    {
        var tg = EnumTemplates<TargetGroupDefine>.GetTemplate(targetID);
        if (tg == null)
            return;

        Transform parent;
        if (!mShooter.MShootTargets.TryGetValue(string.Format("XY_{0}_{1}", tg.id, tg.name), out parent))
        {
            return;
        }

        var td = parent.GetComponent<TargetData>();
        if (td == null || td.TargetGroupID != 0)
            return;

        var modifyTG = ChangePropertyCtrl.TargetGroupToDefine(tg, parent);

        if (td is TRADEOFF)
        {
            // The first child's data, not the group's own.
            td = td.GetComponentsInChildren<TargetData>().FirstOrDefault(child => child != td);
            if (td == null)
                return;
            // The walls move by the child's size, e.g. width_x 2 turns a left wall at -10 into -8
            // and a right wall at 10 into 8.
            modifyTG.fLeftWallPos += td.width_x;
            modifyTG.fUpWallPos += td.height_y;
            modifyTG.fDownWallPos -= td.height_y;
            modifyTG.fRightWallPos -= td.width_x;
        }

        modifyTargetGroups.Add(modifyTG);
    }


    /// <summary>
    /// 修改策划的excel表, 关联7个excel文件
    /// </summary>
    /// <param name="modifyTargets"></param>
    /// <param name="modifyTargetGroups"></param>
    private void ModifyTargetData2Excel(List<TargetDataDefine> modifyTargets, List<TargetGroupDefine> modifyTargetGroups)
    {
        // Without the level row nothing is written, not even the group rows.
        if (mLevelData == null)
            return;

        // 修改该关卡的目标属性数据(targetdefine.xml), each target's row under its own id, and the
        // round's physics data (levelphysicdefine.xml)
        ModifyLevelRoundData2Excel(modifyTargets, mLevelID, CurRound(), TargetOpenRigiBody.GetTargetRigiBodyDict(mLevelData.openRigiBody), TargetOpenRigiBody.GetTargetRigiBodyDict(mLevelData.moveRigiBody));

        // 修改关卡数据(leveldefine.xml)
        ModifyLevelData(mLevelData);

        // 修改level_xytarget_defin.xml
        TargetGroup_Modify tgmodify = new TargetGroup_Modify();
        tgmodify.Init();
        foreach (var modifyData in modifyTargetGroups)
        {
            tgmodify.Modify(modifyData);
        }

        // 控制座椅和靶子旋转的关联关系（xml_xydata_defin.xml）
        List<TargetData_Follow_Modify> followModifyLst = new List<TargetData_Follow_Modify>();
        // The save button that calls this has already checked mShooter.
        var allTargets = mShooter.MShootTargets.Values.ToArray();
        foreach (var target in allTargets)
        {
            var tf = target.GetComponent<TargetData_Follow_Modify>();
            if (tf == null)
                continue;
            followModifyLst.Add(tf);
        }
        TargetGroup_Modify_Follow follow = new TargetGroup_Modify_Follow();
        follow.Init();
        // Every follow component goes through Modify before any is saved row by row, numbered from
        // 1 in the order found, and SaveToExcelData runs once at the end.
        foreach (TargetData_Follow_Modify modify_follow in followModifyLst)
        {
            follow.Modify(modify_follow);
        }
        int count = 1;
        foreach (TargetData_Follow_Modify modify_follow in followModifyLst)
        {
            follow.SaveToExcelForOne(modify_follow, count);
            count++;
        }
        follow.SaveToExcelData();
    }

    private void SavePhysicPlayData2Excel(List<TargetDataDefine> modifyTargets, List<string> openRigiTargets, int physicPlayID)
    {
        string[] xyGroupID = mLevelData.xyTarget.Split(';');
        if (openRigiTargets == null)
        {
            openRigiTargets = new List<string>();
        }
        foreach (string rigiGroupID in xyGroupID)
        {
            int levelIndex = -1;
            if (!int.TryParse(rigiGroupID, out levelIndex))
            {
                return;
            }
            var tgd = TargetGroupDefine.Get(levelIndex);
            if (tgd == null)
                return;

            var targets = mTargetMgr.GetTargetList(tgd.id);
            if (targets == null)
                continue;

            openRigiTargets.Clear();
            for (var i = 0; i < targets.Count; i++)
            {
                var td = targets[i] as TargetData;
                if (td == null)
                    continue;
                if (td.rigibodyShape == 0)
                    continue;

                openRigiTargets.Add("XY_" + td.id.ToString());
            }
        }

        // 修改物理解题方案数据(physicplaydefine.xml)
        PhysicPlayData_Modify ppmodify = new PhysicPlayData_Modify();
        ppmodify.Init();
        ppmodify.Modify(modifyTargets, physicPlayID, openRigiTargets);
    }

    private void ModifyLevelRoundData2Excel(List<TargetDataDefine> modifyTargets, int levelID, int levelRound, Dictionary<int, List<int>> targetRigiDict, Dictionary<int, List<int>> moveRigiDict)
    {
        // 修改该关卡的目标属性数据(targetdefine.xml)
        TargetData_Modify modify = new TargetData_Modify();
        // Init takes the targets' root, so mTargetGroup must be set before any save.
        modify.Init(mTargetGroup);
        foreach (var modifyData in modifyTargets)
        {
            // Each row is written under its own ID; the physics writer below then gets the whole
            // list with the level, round and both rigid-body dictionaries.
            modify.ModifyTargetData(modifyData, modifyData.ID);
        }

        // 修改关卡物理数据(levelphysicdefine.xml)
        PhysicLevelData_Modify physicModify = new PhysicLevelData_Modify();
        physicModify.Init();
        physicModify.Modify(modifyTargets, levelID, levelRound, targetRigiDict, moveRigiDict);
    }

    /// <summary>
    /// 修改关卡的基础数据
    /// </summary>
    private void ModifyLevelData(LevelDefine levelRow)
    {
        LevelDefine_Modify levelDefine_Modify = new LevelDefine_Modify();
        levelDefine_Modify.Init();
        levelDefine_Modify.SaveNewLevelFile(levelRow);
    }

    private bool IsDistancesign(string name)
    {
        if (string.IsNullOrEmpty(name))
            return false;
        return name.IndexOf("100") >= 0;
    }

    private void ModifyTargetData(TargetData td, List<TargetDataDefine> modifyTargets)
    {
        // Turns the two body flags into 0 or 1; copying the row back onto the target returns the
        // same values, so the target is left as it was.
        TargetDataDefine modifyTD = new TargetDataDefine();
        modifyTD.ID = td.id;
        modifyTD.bodyShape = td.rigibodyShape;
        modifyTD.bodyMass = td.rigibodyMass;
        modifyTD.bodyFriction = td.rigibodyFriction;
        modifyTD.bodyElasticity = td.rigibodyElasticity;
        modifyTD.bodyLinearDamping = td.rigibodyLinearDamping;
        modifyTD.bodyAngularDamping = td.rigibodyAngularDamping;
        modifyTD.bodyGravity = td.rigibodyUseGravity == false ? 0 : 1;
        modifyTD.bodyAngularVelocity = td.rigibodyangularVelocity == false ? 0 : 1;
        modifyTargets.Add(modifyTD);

        td.rigibodyShape = modifyTD.bodyShape;
        td.rigibodyMass = modifyTD.bodyMass;
        td.rigibodyFriction = modifyTD.bodyFriction;
        td.rigibodyElasticity = modifyTD.bodyElasticity;
        td.rigibodyLinearDamping = modifyTD.bodyLinearDamping;
        td.rigibodyAngularDamping = modifyTD.bodyAngularDamping;
        td.rigibodyUseGravity = modifyTD.bodyGravity == 1 ? true : false;
        td.rigibodyangularVelocity = modifyTD.bodyAngularVelocity == 1 ? true : false;
    }

    public static float GetAspectFromFov(int destFov)
    {
        // Linear in the field of view with 60 as 1, e.g. 90 gives 1.5 and 30 gives 0.5; dividing
        // by 60f keeps it in float, so 45 gives 0.75 rather than 0.
        float aspect = destFov / 60f * 1f;

        return aspect;
    }

    // The lines of a replace-data file; none when it is not there.
    public static List<string> ReadReplaceData(string pathName)
    {
        // Each line becomes one entry with its line ending removed.
        return System.IO.File.Exists(pathName) ? System.IO.File.ReadAllLines(pathName).ToList() : new List<string>();
    }
}
