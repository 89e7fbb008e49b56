/*
 * Builds, tracks and tears down a level's shooting targets round by round. load reads the group
 * named by the mark and draws one id from each parsed list. When that node matches the game type,
 * the round's row of root ids is loaded through LoadMarkTargets. LoadTree instantiates each node
 * under a new container, adds it to the flat targets list and to roundTargets under its round, and
 * sets up its effects and behaviours. roundTargets is the shared state that the round queries and
 * the animation, collision and lookup methods index by round. RemoveTree and ResetRoundTargets
 * take targets back out, and OnTargetKilled loads and shows the next round once no enemy is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using quarolio;

public partial class TargetManager : CachedManager
{
    //================================== Single Instance ==================
    private TargetManager(ShootMediator mediator)
    {
        // Reached only through Instance. Every collection starts empty, and roundTargets is later
        // replaced on a round-0 load.
        this.mediator = mediator;
        targets = new List<TargetObject>();
        dropItems = new List<AutoRotation>();
        roundTargets = new Dictionary<int, List<TargetObject>>();
        roundRandomTargets = new Dictionary<int, List<TargetObject>>();
        dicCurrTargrts = new Dictionary<TargetObject, GameObject>();
        fenceObstacleContrl = new FenceObstacleContrl(this);

    }
    /// <summary>
    /// The one instance, built on the first Instance call.
    /// </summary>
    private static TargetManager _tm;
    /// <summary>
    /// Only the first call's mediator is kept. Later calls return the same object and ignore their
    /// argument, which is why ResetRoundTargets can pass null.
    /// </summary>
    public static TargetManager Instance(ShootMediator mediator)
    {
        if (_tm == null)
        {
            _tm = new TargetManager(mediator);
        }
        return _tm;
    }

    //================================= Parameter ============================
    private List<TargetObject> targets;
    /// <summary>
    /// Items registered by AddDropItem, read by PickUpItem.
    /// </summary>
    private List<AutoRotation> dropItems;
    /// <summary>
    /// Target lists keyed by round. LoadTree adds to them and SortDictionary fills gaps from 0
    /// upward. Most round methods index this directly, so the round passed must already have an
    /// entry.
    /// </summary>
    Dictionary<int, List<TargetObject>> roundTargets;
    /// <summary>
    /// For each round, the targets whose flag is an EventShootTargetBehavior with ignoreCameraLoop
    /// set. Only rounds with at least one such target get a key.
    /// </summary>
    Dictionary<int, List<TargetObject>> roundRandomTargets;
    /// <summary>
    /// Set back to 0 by initRandomGenerator on every load.
    /// </summary>
    private int mCurRandomIdx = 0;
    public Dictionary<TargetObject, GameObject> dicCurrTargrts;

    /// <summary>
    /// Fixed by the first Instance call. LoadTree hands its status to each MissCollider it adds.
    /// </summary>
    public readonly ShootMediator mediator;
    /// <summary>
    /// The field environment passed to the last load. It is null until load runs, and
    /// PostProcessTargetReborn, OnTargetKilled and ResetRoundTargets reuse it.
    /// </summary>
    private IBaseField mFieldEnv;
    private Dictionary<string, int> crownTargetsDic = null;
    /// <summary>
    /// Built with this manager in the constructor. LoadTree uses it to prepare and outline barrier
    /// fences.
    /// </summary>
    public FenceObstacleContrl fenceObstacleContrl;

    public float Max_Target_Z { get; private set; } = float.MinValue;
    /// <summary>
    /// Nine units beyond Max_Target_Z. With the starting value float.MinValue, adding 9 leaves
    /// float.MinValue unchanged because of float precision.
    /// </summary>
    public float get_Max_Tractor_Z
    {
        get
        {
            return Max_Target_Z + 9f;
        }
    }

    public float Min_Target_Z { get; private set; } = float.MaxValue;
    /// <summary>
    /// Holds only the MissCollider most recently added by LoadTree; each EventMissCollider
    /// behaviour overwrites it.
    /// </summary>
    private MissCollider missColl = null;
    private UnityEngine.Object _distanceShadow;
    public UnityEngine.Object DistanceShadow
    {
        get
        {
            return _distanceShadow;
        }
    }


    /// <summary>
    /// Null is ignored. Adding the same item twice lists it twice, and RemoveDropItem takes out one
    /// copy per call.
    /// </summary>
    public void AddDropItem(AutoRotation ar)
    {
        if (ar == null)
            return;

        dropItems.Add(ar);
    }

    /// <summary>
    /// Loads the root ids listed for one round. Each root's tree is built under its own
    /// transTarget, or under GM.trans_target when it has none, and is then expanded by
    /// smartLoadTree.
    /// </summary>
    private void LoadMarkTargets(string markable, int round)
    {
        // 加载某个mark下的target
        //+加载剩余target默认是同mark
        List<string> MarkTargets = GM.db2.getParams();
        // The row of the round is read (a level without that round loads nothing). Each
        // comma-separated entry must be an integer, so an empty entry such as the one in "12,,13"
        // makes int.Parse throw.
        if (round < 0 || round >= MarkTargets.Count)
            return;
        string[] MarkTargetArray = MarkTargets[round].Split(',');

        // The TESTINFO value is looked up once per call, so every root of this round gets the same
        // debug choice.
        string DebugInfo = GM.db1.GetParam001CfgNode("TESTINFO");
        bool openDebugInfo = GM.db1.getInt(DebugInfo) != 0;
        foreach (string item in MarkTargetArray)
        {
            // Ids that match no node are passed over.
            var Root = target.findNodeById(int.Parse(item));
            if (Root == null)
                continue;
            TargetObject rootTo = null;
            if (Root.transTarget != null)
                rootTo = LoadTree(null, Root, Root.transTarget, round, markable);
            else
                rootTo = LoadTree(null, Root, GM.trans_target, round, markable);
            // Auto-loaded children hang under the root's NodeSelf transform, whatever parent the
            // root itself was given.
            smartLoadTree(rootTo, Root, rootTo.NodeSelf.transform, round, markable);

            // A TestInfoTool is added when the TESTINFO value converts to non-zero.
            if (openDebugInfo)
            {
                rootTo.gameObject.AddComponent<TestInfoTool>();
            }
        }
    }
    /// <summary>
    /// Loads one round of the group named by markable. For round 0 the round dictionary starts
    /// fresh. Any other round appends to lists already present, so loading the same round twice
    /// adds its targets twice.
    /// </summary>
    public void load(int roundFactGroupID, String markable, IBaseField field_env, GameType gameType)
    {
        mFieldEnv = field_env;

        // The flat list keeps only targets created from this call on. Targets of earlier rounds
        // stay reachable through roundTargets alone.
        targets.Clear();
        // A level starts at round 0 with none of the rounds of an earlier one.
        if (roundFactGroupID == 0)
        {
            roundTargets = new Dictionary<int, List<TargetObject>>();
            roundRandomTargets.Clear();
        }

        //先加载关卡配表Group内标记为bshow的target
        var groupString = markable;
        // markable is also the group id, so a mark that is not an integer makes int.Parse throw.
        var strTargets = target.getGroupTargets(int.Parse(groupString));
        // 重置随机生成worldid
        worldnodebase.ResetRandom();
        var group_gen = new RandomGenerator(1111);
        var parse_targets = List_String_Factory.Parse(strTargets, 11223343);
        // A failed parse returns before SortDictionary and sortRandomTargets run. For round 0 this
        // leaves an empty dictionary.
        if (parse_targets == null)
        {
            Debug.LogWarning("加载 TargetGroup 的 targets 错误");
            return;
        }
        foreach (var list_targets in parse_targets)
        {
            var item_count = list_targets.items.Count;
            // One id is drawn from each parsed list. group_gen is built from a constant, not from
            // the round.
            int id = list_targets.items[group_gen.next(item_count)];
            var nodeIns = target.findNodeById(id);
            // The drawn node only decides whether the load happens; what loads depends on markable
            // and the round alone.
            if (MatchShowPattern(nodeIns, gameType))
                LoadMarkTargets(markable, roundFactGroupID);
        }

        // 初始化随机random
        SortDictionary();
        initRandomGenerator();
        // Runs after SortDictionary, so subsets come from the rebuilt dictionary.
        // sortRandomTargets only sets keys, so a round that no longer has such targets keeps its
        // earlier subset, except after a round-0 clear.
        sortRandomTargets();
    }

    // Whether a node of the level's group shows in this game type: its "gameTypes" argument lists
    // the types (numbers, comma separated); a node without it shows in every type.
    private bool MatchShowPattern(TargetDataDefine node, GameType gameType)
    {
        // A node that cannot be found counts as not shown.
        if (node == null)
            return false;
        var types = List_String_Factory.Parse(node.getArg("gameTypes"));
        // Example: gameTypes "2,5" lets (int)gameType 2 or 5 through and hides the node for 3. A
        // null parse or an empty list lets any type through.
        return types == null || types.items.Count == 0 || types.items.Contains((int)gameType);
    }

    // Orders the rounds and gives every round from 0 to the last loaded one its list, so that the
    // round queries, which count from round 0, find each earlier round.
    private void SortDictionary()
    {
        // Example: keys {0, 3} give last = 3 and range 0..3, so rounds 1 and 2 get empty lists. An
        // empty dictionary yields only round 0, with an empty list. Negative keys are kept by the
        // union but add no range.
        int last = roundTargets.Count > 0 ? roundTargets.Keys.Max() : 0;
        var sorted = new Dictionary<int, List<TargetObject>>();
        foreach (int key in roundTargets.Keys.Union(Enumerable.Range(0, Math.Max(0, last + 1))).OrderBy(k => k))
            sorted[key] = roundTargets.TryGetValue(key, out var list) ? list : new List<TargetObject>();
        roundTargets = sorted;
    }

    // Starts the random targets over from the first.
    private void initRandomGenerator()
    {
        // load calls this on every run, so the index restarts at each round load.
        mCurRandomIdx = 0;
    }

    // Loads the shown nodes (bShow 1) of the i-th child list of targetCfg, each under its mount
    // node when the father's prefab has one.
    private void LoadGroupString(TargetObject father, TargetDataDefine targetCfg, int i, Transform parent, int round, string markable)
    {
        // A list that fails to parse loads nothing for this index.
        var ids = List_String_Factory.Parse(targetCfg.StrTargets[i]);
        if (ids == null)
            return;
        foreach (int id in ids.items)
        {
            var item = target.findNodeById(id);
            // Nodes that are not found or whose bShow is not 1 are left out here. smartLoadTree
            // picks up the bLoad 1, bShow 0 ones.
            if (item != null && item.bShow == 1)
                LoadTree(father, item, parentTransNode(targetCfg, father, i) ?? parent, round, markable);
        }
    }

    /// <summary>
    /// Keeps the last configured key that parsed. A failed parse leaves the previous value.
    /// </summary>
    int level_key = 0;
    /// <summary>
    /// True only when the configured value parses as an int and flag_key reports state 1 for it.
    /// Otherwise the result is false, even if an earlier key was open.
    /// </summary>
    public bool CheckLevelKey()
    {
        string param = "宝箱区域触发场景钥匙";
        string parseKey = GM.db1.GetParam001CfgNode(param);
        int levelKey;
        bool isLegalNumber = int.TryParse(parseKey, out levelKey);
        if (isLegalNumber)
            level_key = levelKey;
        return (isLegalNumber && flag_key.getStateValue(level_key) == 1);
    }
    //======================================================
    // 对应方案文档1上，针对对象头部有关系数据节点的情况
    // 递归加载的时候增加，一层sub中所有节点都确认加载完成之后，再进一步
    private void smartLoadTree(TargetObject father, TargetDataDefine targetCfg, Transform parent, int round, string markable = "0")
    {
        // For each child list i, the shown nodes load first. Then each node with backGround not 0,
        // bLoad 1 and bShow 0 is loaded and expanded recursively, depth first, before the next id.
        for (int i = 0; i < targetCfg.getGroupTargetListCount(); i++)//加本级的
        {
            LoadGroupString(father, targetCfg, i, parent, round, markable);

            //等本级生成完了之后再生成
            var strTargets = targetCfg.StrTargets[i];
            // The same string LoadGroupString parsed is read again, here as a set of sub-lists.
            var parse_targets = List_String_Factory.Parse(strTargets);
            if (parse_targets == null)
            {
                Debug.LogWarning("加载 TargetGroup 的 targets 错误");
                continue;
            }
            foreach (var list_targets in parse_targets)
            {
                var ids = list_targets.items;
                foreach (var id in ids)
                {
                    TargetDataDefine item;
                    item = target.findNodeById(id);
                    bool flagbg = item.backGround == 0;

                    if (flagbg)
                    {
                        continue;//走背景，障碍，工具，地面就不走自动加载了
                    }

                    if (item.bLoad == 1 && item.bShow == 0)
                    {
                        // These nodes hang under father.NodeSelf, not under parent or a mount
                        // node, unlike the ones LoadGroupString places.
                        var item_obj = LoadTree(father, item, father.NodeSelf.transform, round, markable);
                        smartLoadTree(item_obj, item, item_obj.NodeSelf.transform, round, markable);
                    }
                }
            }
        }
    }

    private void postProcessIfLoadFinished(string markable, IBaseField field_env)
    {
        //加载完了，再去加载障碍物刷新点，否则被加载的地上的东西给卡住了
        List<InitFlushSp> LevelObstacles = field_env.getLevelObstacles(markable);
        // Each refresh point the field lists for the mark loads its obstacles, in list order.
        for (int i = 0; i < LevelObstacles.Count; i++)
        {
            LevelObstacles[i].LoadObsacles();
        }
    }

    /// <summary>
    /// Needs mFieldEnv, so load must have run first. Each refresh point receives the TransEffect on
    /// the target's parent transform and the target's own info. A parent without a TransEffect
    /// passes null.
    /// </summary>
    public void PostProcessTargetReborn(TargetObject specTo, string markable)
    {
        // 处理障碍物刷新点刷新处理
        List<InitFlushSp> LevelObstacles = mFieldEnv.getLevelObstacles(markable);
        for (int i = 0; i < LevelObstacles.Count; i++)
        {
            Transform hinge = specTo.NodeSelf.transform.parent;
            var TE_this = specTo.NodeSelf.getTargetInfo(); 
            var TE_hinge = hinge.GetComponent<TransEffect>();
            LevelObstacles[i].tryLoadObstacle(TE_hinge,TE_this);
        }
    }

    //==============================+排作用概率后的地面高
    float GetGroundHeight()
    {
        // The ground node comes from a one-entry group. Outside touch and test modes, that group
        // is the one config group 10159 points to; otherwise group 10119 is used directly.
        int tt_plane = DataDefine.TRANSEFFECT_TYPE_PLANE;
        int GroundID;
        if (!GM.touchstate && !GM.test)
        {
            int groundID = target.getCfgGroup(10159);
            var strGroup = List_String_Factory.Parse(target.getGroupTargets(groundID)).getOnlyItem();
            GroundID = strGroup.getOnlyItem();
        }
        else
        {
            var strGroup = List_String_Factory.Parse(target.getGroupTargets(10119)).getOnlyItem();
            GroundID = strGroup.getOnlyItem();
        }
        var TD = target.findNodeById(GroundID);
        var trans = TD.getTransEffect();
        // The height is the plane property read from the ground node's trans effect.
        return GD.getTargetProp(ref trans, tt_plane);
    }

    /// <summary>
    /// Splits each round's random targets into roundRandomTargets, then logs every subset with each
    /// target's name, item id and group id.
    /// </summary>
    private void sortRandomTargets()
    {
        // 分类随机目标
        var iter = roundTargets.GetEnumerator();
        while (iter.MoveNext())
        {
            // FindAll keeps the round's order. A null flag fails the type test and is left out.
            var temp = iter.Current.Value.FindAll(item =>
            {
                var ret = item.flag;
                if (!(ret is EventShootTargetBehavior)) return false;
                var sdsTarget = ((EventShootTargetBehavior)ret);
                return sdsTarget.ignoreCameraLoop;
            });

            if (temp.Count > 0)
            {
                roundRandomTargets[iter.Current.Key] = temp;
            }
        }

        // 检查标记的随机目标
        iter = roundRandomTargets.GetEnumerator();
        while (iter.MoveNext())
        {
            Debug.Log("Total " + iter.Current.Key + " level ignore loop target " + iter.Current.Value.Count);

            foreach (var item in iter.Current.Value)
            {
                // Each listed target must have a flag with a rootSelf for this log line.
                Debug.Log("\t " + iter.Current.Key + ":\t" + item.flag.rootSelf.name +
                          " id:" + item.flag.gameItemID + " group id:" + item.flag.group_id);
            }
        }
    }

    /// <summary>
    /// Unregisters and tears down one target. Unity's Destroy runs at the end of the frame, so the
    /// rest of this method can still read the target's components.
    /// </summary>
    public void RemoveTree(int round, TargetObject to)
    {
        GameObject.Destroy(to.gameObject);

        if (targets.Contains(to))
            targets.Remove(to);
        // roundTargets must hold the round. Callers here pass to.Round or the round they are
        // resetting.
        if (roundTargets[round].Contains(to))
            roundTargets[round].Remove(to);
        if (roundRandomTargets.ContainsKey(round) && roundRandomTargets[round].Contains(to))
        {
            roundRandomTargets[round].Remove(to);
        }

        // A flag that came from an enemy pool is handed back to it.
        if (to.flag != null && to.flag.enemyPool != null)
            to.flag.enemyPool.recycleProcess(to.flag);


        // 播gz场景调这里，进时小范围能打到的目标已经被删了，协助区就出不来了
        if (round == DataDefine.ENEMY_ROUND && to.dynamicTargets != null)
        {
            // In the enemy round, each dynamic target with a flag gets this target as its Observer
            // and is shown as coadjutress before this one goes. ActiveCoadjutress later clears
            // Observer.
            for (int i = 0; i < to.dynamicTargets.Length; i++)
            {
                if (to.dynamicTargets[i] != null && to.dynamicTargets[i].flag != null)
                {
                    to.dynamicTargets[i].Observer = to;
                    snipeMediator.showCoadjutress(to.dynamicTargets[i]);
                }
            }
        }

        // A UIFollowUp tracker on the target removes itself.
        var tracker = to.Get<UIFollowUp>();
        if (tracker != null)
        {
            tracker.DestroySelfAction();
        }

        if (to.NodeSelf != null)
        {
            // The prefab container is destroyed last, after the target has left every list.
            var contain_prefab = to.NodeSelf.PrefabContainer;
            if (contain_prefab != null)
            {
                contain_prefab.DestroySelf();
            }
        }

    }

    //加载并初始化target工程
    public TargetObject LoadTree(TargetObject father, TargetDataDefine Root, Transform parentTrans, int round, string markable = "0")
    {
        // Builds one config node and registers it under its round. Nodes with a prefab container
        // or spawn also get a TransEffect, merged with the father's, plus a trigger-probability
        // roll and their effect behaviours. Then the y angle is adjusted for the camera, pool
        // trigger children are removed, and rounds above 0 get their own generator.
        float GroundHeight = GetGroundHeight();

        // A new empty container is parented to parentTrans, and LoadChildTarget builds the node
        // beneath it.
        var containerGo = new GameObject();//自动new一次
        containerGo.transform.SetParent(parentTrans);
        var target_child = containerGo.transform.LoadChildTarget(Root, round);
        var element_to = target_child.GetComponent<TargetObject>();
        //父类能映射到，很多东西初始化能参考。
        element_to.father = father;

        // The target is registered before any behaviour setup, so a failure further down still
        // leaves it in both lists.
        targets.Add(element_to);
        // The round's list is made with its first target. The target is registered before any
        // behaviour setup.
        if (!roundTargets.ContainsKey(round))
            roundTargets[round] = new List<TargetObject>();
        roundTargets[round].Add(element_to);

        Target te = element_to.NodeSelf.getTargetInfo();
        // Behaviour setup runs only for nodes with a prefab container or spawn; a top-level node
        // has no father to take values from.
        if (element_to.NodeSelf.PrefabContainer != null || element_to.NodeSelf.spawn != null)
        {
            // The father's TransEffect is made on demand so the second Combine below has one to
            // read.
            if (father != null && father.NodeSelf.transEffect == null)
            {
                father.NodeSelf.transEffect = new TransEffect(father.NodeSelf.getTargetInfo());
            }

            var transEffect = element_to.NodeSelf.transEffect;
            if (transEffect == null)
                transEffect = new TransEffect(te);

            // setEffect runs even when the node already had a TransEffect, so the node's own info
            // is applied again.
            transEffect.setEffect(te);
            State.Combine(transEffect);                         //防止mat状态都是0
            // Merges in the father's effect, or null for a root node.
            State.Combine(transEffect, father != null ? father.NodeSelf.transEffect : null);
            var arrstr = new string[]{
                DataDefine.TRANSEFFECT_TYPE_ROTATEX, DataDefine.TRANSEFFECT_TYPE_ROTATEY, DataDefine.TRANSEFFECT_TYPE_ROTATEZ, DataDefine.TRANSEFFECT_TYPE_MOVE_RADIUS, DataDefine.TRANSEFFECT_TYPE_SCALE, DataDefine.TRANSEFFECT_TYPE_COLOUR,
                DataDefine.TRANSEFFECT_TYPE_HEIGHT,DataDefine.TRANSEFFECT_TYPE_PHASE,DataDefine.TRANSEFFECT_TYPE_AMPLITUDE,DataDefine.TRANSEFFECT_TYPE_FREQUENCY,
                DataDefine.TRANSEFFECT_TYPE_INIT_ANGLE,DataDefine.TRANSEFFECT_TYPE_FIRE_RATE,DataDefine.TRANSEFFECT_TYPE_MOVE_SPEED,DataDefine.TRANSEFFECT_TYPE_BULLET_LIFETIME};

            // Every entry except the one equal to the literal "height" is initialised with the
            // HingeComposite_float composite.
            for (int i = 0; i < arrstr.Length; i++)
            {
                var temparrstr = arrstr[i];
                if (temparrstr != "height")
                {
                    transEffect.Init_Target_float(arrstr[i], "HingeComposite_float");
                }
            }

            // 选择 1: 整节点的触发概率决定行为
            // 选择 2: 行为的触发概率决定节点的行为
            var IsTargets = transEffect.Init_Target_float(DataDefine.TRANSEFFECT_TYPE_TRIGGERPROB, "TriggerProbabilityComposite");
            // When the trigger-probability init succeeds, a roll in [0,1] is compared with the
            // node's probability. Otherwise the roll is 0, so any probability of 0 or more passes.
            // Example: probability 0.3 passes a roll of 0.25 and fails a roll of 0.4.
            float ff = IsTargets ? UnityEngine.Random.value : 0.0f;
            if (ff <= Root.getPropValue(DataDefine.TRANSEFFECT_TYPE_TRIGGERPROB))
            {
                // element_to.transEffect is set only here. A node that fails the roll gets no
                // behaviours, light, miss collider or barrier.
                element_to.transEffect = transEffect;
                if (element_to.transEffect.IsAttack == true)
                {
                    element_to.transEffect.ChangeState_EveryFrame();
                }

                // Each effect type listed on the node gets a fresh instance built with its
                // parameterless constructor. A type that is not a TargetEffectBehavior is skipped.
                var eitor = Root.GetEffectEnumerator();
                while (eitor.MoveNext())
                {
                    Type effect_type = eitor.Current;
                    var effect_behavior = Activator.CreateInstance(effect_type) as TargetEffectBehavior;
                    if (effect_behavior == null)//这个加载是集合操作，接口反射，每一个配置只需要执行一次，复用到其他目标上，停止预制件  练习每一个配置做一个活动
                        continue;
                    //脚本和脚本setting分开
                    //变量区分数据和行为对象，存储对象
                    //==================
                    var bProfile = Root.getArg(GM.db1.targetNodeBriefProfileIDStr());//用于静态存储的多份数据的名字
                    if (Root.getArg(effect_type.ToString()) != null)
                        bProfile = Root.getArg(effect_type.ToString());//事物内容各自为派
                    var behaviorSetting = TargetBehaviorSettings.instance.loadSetting(effect_behavior, bProfile);

                    // andFilter starts true, which means skip. A setting whose rounds include this
                    // round clears it. Only while it is still true can a "<Type>AndFilter"
                    // argument set it, through bool.Parse. Example: rounds {1,2} in round 2
                    // applies; no rounds with AndFilter "false" applies; neither one skips.
                    var andFilter = true;
                    if (behaviorSetting != null && behaviorSetting.rounds != null)
                    {
                        foreach (var item in behaviorSetting.rounds)
                        {
                            if (item == round)
                            {
                                andFilter = false;
                                break;
                            }
                        }
                    }

                    if (andFilter && Root.getArg(effect_type.ToString() + "AndFilter") != null)
                    {
                        andFilter = bool.Parse(Root.getArg(effect_type.ToString() + "AndFilter"));
                    }

                    if (andFilter)
                    {
                        Debug.Log("Warning: Skip " + effect_type.ToString() + " CfgID: " + Root.getPropValue(DataDefine.TARGETNODE_TYPE_ID));
                        continue;
                    }


                    // Outside Classic mode, EventApplyPointLight goes down the general path below
                    // like any other behaviour.
                    if (effect_behavior is EventApplyPointLight && GM.game_type == GameType.Classic)
                    {
                        //  这个是特效灯光
                        var light_colour = "#f9fef0";
                        var intensity = 3;
                        var range = 5;

                        // light_prop is split on single spaces and needs at least seven fields.
                        // Field 2 is the range and field 3 the intensity, each doubled when it
                        // parses; field 6 is the colour. A failed TryParse leaves 0, not the
                        // default. Example: fields 2 and 3 of "4" and "2" give range 8 and
                        // intensity 4.
                        var rootless_prop = Root.getArg("light_prop");
                        if (rootless_prop != null)
                        {
                            var list_str = rootless_prop.Split(' ');

                            if (int.TryParse(list_str[2], out range))
                                range *= 2;
                            if (int.TryParse(list_str[3], out intensity))
                                intensity *= 2;
                            light_colour = list_str[6];
                        }

                        var light_go = new GameObject();
                        var light = light_go.AddComponent<UnityEngine.Light>();
                        light.color = light_colour.ToColor_RGBA();
                        light.intensity = intensity;
                        light.range = range;
                        // The position is set before parenting, and SetParent keeps world
                        // position, so the light stays at (45,45,45) in world space.
                        light_go.transform.position = Vector3.one * 45;
                        light_go.transform.SetParent(element_to.NodeSelf.transform);
                        light.enabled = false;
                    }
                    else if (effect_behavior is EventMissCollider)
                    {
                        // Distance-triggered at 32 units, reporting to the mediator's status.
                        missColl = element_to.NodeSelf.gameObject.AddComponent<MissCollider>();
                        missColl.missCalc = mediator.status;
                        missColl.trigger_type = 1; // 距离
                        missColl.dist = 32;
                    }
                    else
                    {
                        // Every other behaviour must be an EventBehavior, since the cast before
                        // Apply throws otherwise.
                        effect_behavior.setting = behaviorSetting;
                        ((EventBehavior)effect_behavior).Apply(element_to.NodeSelf, element_to.NodeSelf.getTargetInfo());
                    }
                }

                // The collider is resized into a 2.4-tall column centred at height 1.2 and then
                // scheduled for destruction at the end of the frame.
                var boxCol = element_to.gameObject.GetComponent<BoxCollider>();
                if (boxCol != null)
                {
                    boxCol.center = Vector3.up * 1.2f;
                    boxCol.size = Vector3.up * 2.4f;
                }

                var boxColOld = element_to.gameObject.GetComponent<BoxCollider>();
                if (boxColOld != null)
                {
                    Component.Destroy(boxColOld);
                }

                // In pointfirst or associate mode, the target moves to the camera-visible layer
                // with its box collider disabled. In scene 0 its BodyAction and HeadAction
                // children are also removed.
                if (GM.pointfirst || GM.associate)
                {
                    if (element_to.NodeSelf.PrefabContainer != null)
                        element_to.NodeSelf.PrefabContainer.gameObject.layer = DataDefine.CAMERA_VISIBLE_LAYER;
                    if (element_to.gameObject != null)
                    {
                        var c = element_to.gameObject.GetComponent<BoxCollider>();
                        if (c != null)
                            c.enabled = false;
                    }
                    containerGo.layer = DataDefine.CAMERA_VISIBLE_LAYER;
                    if (GM.sceneid == 0)
                    {
                        containerGo.transform.DestroyChildByName("BodyAction");
                        containerGo.transform.DestroyChildByName("HeadAction");
                    }
                }

                // 障碍物脚本
                if (element_to.NodeSelf != null)
                {
                    if (element_to.NodeSelf.barrier != null)
                    {
                        //自身动态loadtarget
                        var groupTargets = List_String_Factory.Parse(element_to.NodeSelf.barrier[0]);
                        int[] groupArray = groupTargets.items.ToArray();
                        gem2fix_barrier[] gem2fixes = fenceObstacleContrl.Prepare(groupArray, DataDefine.LAYER_OBSTACLE);

                        fenceObstacleContrl.MakeFenceOutline(gem2fixes, element_to.NodeSelf.transform, containerGo.layer, 0.48f);

                    }
                }
            }
        }

        //角度摄像头校准目标
        if (GD.is1) { var am_v3 = element_to.transform.localEulerAngles; am_v3.y = -am_v3.y; element_to.transform.localEulerAngles = am_v3; }
        // With y = 30 and a single flag set: is1 gives -30, is2 -150, is3 -210 and is4 210. Unity
        // reads the angle back normalised to 0..360. The flags apply in order, so several set at
        // once compound.
        if (GD.is2) { var am_v3 = element_to.transform.localEulerAngles; am_v3.y = am_v3.y - 180; element_to.transform.localEulerAngles = am_v3; }
        if (GD.is3) { var am_v3 = element_to.transform.localEulerAngles; am_v3.y = -(am_v3.y + 180); element_to.transform.localEulerAngles = am_v3; }
        if (GD.is4) { var am_v3 = element_to.transform.localEulerAngles; am_v3.y = (am_v3.y + 180); element_to.transform.localEulerAngles = am_v3; }

        // 释放中间节点
        foreach (var item in element_to.GetComponentsInChildren<PoolCollTriggerNode>())
        {
            // GetComponentsInChildren includes the target's own object, which must survive. Every
            // other PoolCollTriggerNode object below it is destroyed.
            if (item.gameObject == element_to.gameObject)
                continue;
            GameObject.Destroy(item.gameObject);
        }



        // Rounds above 0 get a generator built from the round number. Round-0 targets keep
        // whatever generator they already had.
        if (round > 0) element_to.random = new RandomGenerator(round);

        return element_to;

    }

    private Transform parentTransNode(TargetDataDefine curTarget, TargetObject to, int i)
    {
        // Mount name: "M0D", then getGroupTargetCount(i), "U", the node id, "P" and the
        // Group{i+1}ArrayNr argument. Example: values 3, 5001 and "2" give "M0D3U5001P2". A null
        // argument adds nothing to the string.
        return to.transform.FindDeep("M0D" + curTarget.getGroupTargetCount(i) + "U" + curTarget.getPropValue(DataDefine.TARGETNODE_TYPE_ID) + "P" + curTarget.getArg($"Group{i + 1}ArrayNr"));
    }


    //现在，将一个target物体，包装成snipe处理的逻辑。会涉每一个逻辑会用到target memory  ，层级比，max life time忽隐忽现

    private List<TargetGroupDefine> GetTargetIDs(String strGroupId, RandomGenerator random_gen, int index)
    {
        // Picks sub-groups from one group by its bShow mode. Mode 0 or 4 starts at random, 1 draws
        // from index upward, and 2 uses index when in range. Modes other than 3 take bCount
        // consecutive items, wrapping around. Mode 3 makes bCount independent random picks.
        int groupId = int.Parse(strGroupId);
        var strGroup = List_String_Factory.Parse(target.getGroupTargets(groupId)).getOnlyItem();
        int ISshow = int.Parse(target.getGroupnfoSpecific(groupId, "bShow "));

        var show_targets = new List<TargetGroupDefine>();

        // 2 + 3 - 1 is 4, so bShow values 0 to 4 pass this check.
        if (ISshow > 2 + 3 - 1 || ISshow < 0)
        {
            Debug.Assert(false, message: $"GroupInf bShow wrongly configured, Please check your editor data");
            return show_targets;
        }

        int itemCount = strGroup.items.Count;
        // This draw happens in every mode, so each call takes one value from random_gen first.
        int showIndex = random_gen.next(itemCount);

        if (ISshow == 1)
            showIndex = random_gen.next(index, itemCount);
        else if (ISshow == 2)
            showIndex = index < itemCount ? index : (showIndex % itemCount);

        int demand = 1;

        var str_demand = target.getGroupnfoSpecific(groupId, "bCount");
        // A bCount that does not parse sets demand to 0 through TryParse, and the result is empty.
        if (!string.IsNullOrEmpty(str_demand))
            int.TryParse(str_demand, out demand);

        if (ISshow == 3)
        {
            for (int i = 0; i < demand; i++)
            {
                var randomGroupSub = target.findGroupById(strGroup.items[random_gen.next(itemCount)]);
                show_targets.Add(randomGroupSub);
            }
        }
        else
        {
            for (int i = 0; i < demand; i++)
            {
                // Example: 3 items, showIndex 2, demand 2 give items 2 and then 0.
                var randomGroupSub = target.findGroupById(strGroup.items[(showIndex + i) % itemCount]);
                show_targets.Add(randomGroupSub);
            }
        }
        return show_targets;

    }

    // A shot killed to: once its round has no enemy left, the level's next round (if it has one)
    // loads and shows.
    public static void OnTargetKilled(TargetObject to)
    {
        List<TargetObject> list = null;
        int round = to.Round;
        // Returns early if the manager or the round's list is missing, the target is not in it,
        // round + 1 is already loaded or beyond the configured rows, or any enemy up to this round
        // remains.
        if (_tm == null || _tm.roundTargets == null || !_tm.roundTargets.TryGetValue(round, out list) || !list.Contains(to)
            || _tm.roundTargets.ContainsKey(round + 1) || round + 1 >= GM.db2.getParams().Count || _tm.GetRemainEnemys(round) > 0)
            return;
        _tm.load(round + 1, GD.getCurrMarktable(), _tm.mFieldEnv, GM.game_type);
        _tm.showRoundTarget(round + 1);
    }

    public void showRoundTarget(int round)
    {
        // Every target of the round gets DelayShow; the round must exist.
        foreach (TargetObject t in roundTargets[round])
        {
            t.DelayShow();
        }
    }
    public void ActiveCoadjutress(int round)
    {
        // Clears Observer on each TargetObject in every target's coadjutress array, undoing what
        // RemoveTree sets.
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.coadjutress != null)
            {
                for (int i = 0; i < t.coadjutress.Length; i++)
                {
                    if (t.coadjutress[i] != null)
                    {
                        var to = t.coadjutress[i] as TargetObject;
                        to.Observer = null;
                    }
                }
            }
        }
    }

    public bool CheckRoundEnemy(int round)
    {
        // 如果加载的目标是立马可杀死的目标
        foreach (TargetObject t in roundTargets[round])
        {
            // True at the first target that cannot be picked and dies by AI; the warning names it.
            if (!t.pickableTarget && t.death_by_ai)
            {
                Debug.LogWarning($"{round}存在enemy:{t.name}");
                return true;
            }
        }
        return false;
    }
    public bool checkRoundTarget(int round)
    {
        // Throws for a round with no entry, and is false for a round SortDictionary filled with an
        // empty list.
        return roundTargets[round].Count > 0;
    }

    public bool CheckAllMonsterAndBullets(int round)
    {
        // True as soon as one target not yet destroyed still has a triggerable trigger.
        foreach (TargetObject t in roundTargets[round])
        {
            //  包含死亡动画播完的物体
            if (!t.destroyed && t.NodeSelf != null && t.NodeSelf.trigger != null && t.NodeSelf.trigger.isTriggerable())
            {
                Debug.LogWarning($"{round}存在m_TargetTrigger:{t.name}");
                return true;
            }
        }
        return false;
    }
    public void roundCollision(int round, bool enable)
    {
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.flag != null && t.flag.gameObject != null)
            {
                // Only flags that are active in the hierarchy and carry a Collider are switched;
                // inactive ones keep their state.
                if (t.flag.gameObject.activeInHierarchy && t.flag.GetComponent<Collider>() != null)
                    GD.SetCollider(t.flag.gameObject, enable);
            }
        }
    }

    public void roundInteractiveCollision(int round, bool enable)
    {
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.flag != null && t.flag.gameObject != null)
            {
                // Enabling makes a target pickable only if canBeInterative is set; disabling
                // always clears it. Targets without a flag keep their value.
                t.pickableTarget = enable && t.canBeInterative;

            }
        }
    }


    public bool isInteractive(int round)
    {
        // The first target whose flag has a positive disappearTime, or is both triggerable and
        // detectable, decides the answer. The first gives false; the second gives its
        // pickableTarget. If no target fits, the result is false.
        foreach (TargetObject t in roundTargets[round])
        {
            if (t == null) continue;
            if (t.flag == null) continue;

            if (t.flag.disappearTime > 0)
            {
                return false;
            }
            else
            {
                if (t.flag.triggerable && t.flag.detectable)
                {
                    return t.pickableTarget;
                }
            }
        }
        return false;
    }


    public void StopRoundAnim(int round)
    {
        // Force-stops the animation of each target with a trigger, destroyed ones included, unlike
        // the pause and speed methods below.
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.NodeSelf != null)
            {
                if (t.NodeSelf.trigger != null)
                {
                    if (t.NodeSelf.trigger.animationBehavior != null)
                    {
                        var ani_com = t.NodeSelf.trigger.animationBehavior;
                        ani_com.forceStop(t.NodeSelf);
                    }
                }
            }
        }
    }
    public void PauseRoundAnim(int round)
    {
        //遍历此round所有target
        foreach (TargetObject t in roundTargets[round])
        {
            var TargetObjectNode = t.NodeSelf;
            if (TargetObjectNode != null)
            {
                // Destroyed targets are skipped.
                if (t.destroyed == false && TargetObjectNode.trigger != null && TargetObjectNode.trigger.animationBehavior != null)
                {
                    TargetObjectNode.trigger.animationBehavior.pause(TargetObjectNode);
                }
            }
        }
    }
    public void ChangeRoundAnimSpeed(int round, float ratio)
    {
        //遍历此round所有target
        foreach (TargetObject t in roundTargets[round])
        {
            var TargetObjectNode = t.NodeSelf;
            if (TargetObjectNode != null)
            {
                // The ratio is passed to each live target's animation behaviour unchanged.
                if (t.destroyed == false && TargetObjectNode.trigger != null && TargetObjectNode.trigger.animationBehavior != null)
                {
                    TargetObjectNode.trigger.animationBehavior.changeSpeed(TargetObjectNode, ratio);
                }
            }
        }
    }
    public void SetDestroyDelay(int round)
    {
        //遍历此round所有target
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.NodeSelf != null && t.NodeSelf.trigger != null)
            {
                var trigger = t.NodeSelf.trigger;
                //如果计时结束压桩则不通过动画切换
                if (trigger.trigger_type == DataDefine.TRIGGER_TYPE_TIMING)
                {
                    // Timing triggers switch to the control id read from animCtrlId5, default
                    // 60019. A value that is not an integer makes int.Parse throw.
                    snipeMediator.change(t.NodeSelf, int.Parse(GM.db1.FindParam("animCtrlId5", "60019")));
                }
                // Every trigger in the round gets mustHitOnce = 1 before its animation is
                // death-stopped.
                trigger.setPropValue("mustHitOnce", 1);

                if (trigger.animationBehavior != null)
                {
                    var ani_com = trigger.animationBehavior;
                    ani_com.deathForceStop(t.NodeSelf);
                }
            }
        }
    }

    public void OnPauseOrStart(int round, float pauseFactor)
    {
        //遍历此round所有target
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.NodeSelf != null && t.NodeSelf.transEffect != null)
            {
                var animator = t.NodeSelf.transEffect.animator;

                if (!GM.pause)
                    return;
            }
        }
    }

    /// <summary>
    /// Maps a hit collider to a target of the round; the first match wins, and null means none. A
    /// match returns the flag's animation_target when set, else the target. The order of checks,
    /// per target, follows below.
    /// </summary>
    public TargetObject foundTarget(int round, Collider collider)
    {
        foreach (TargetObject t in roundTargets[round])
        {
            if (t.flag == null) //头部进出动画切换的时候，每次初始化可能是null
                continue;

            var skinVisibleAnim = t.flag.GetComponent<SkinVisibleAnim>();
            if (skinVisibleAnim != null)
            {
                // A skin-anim collider match also plays that anim. The animation_target's skin
                // anims are tried only when this flag itself has a SkinVisibleAnim.
                for (int i = 0; i < skinVisibleAnim.skin_anims.Length; i++)
                {
                    var anim_collider = skinVisibleAnim.skin_anims[i].collider;
                    if (anim_collider != null && collider.Equals(anim_collider))
                    {
                        skinVisibleAnim.DoAnimation(skinVisibleAnim.skin_anims[i].anim_source);
                        if (t.flag.animation_target != null)
                            return t.flag.animation_target;
                        else
                            return t;
                    }
                }

                if (t.flag.animation_target != null)
                {
                    var t_skinVisibleAnim = t.flag.animation_target.flag.GetComponent<SkinVisibleAnim>();
                    if (t_skinVisibleAnim != null)
                    {
                        for (int i = 0; i < t_skinVisibleAnim.skin_anims.Length; i++)
                        {
                            var anim_collider = t_skinVisibleAnim.skin_anims[i].collider;
                            if (anim_collider != null && collider.Equals(anim_collider))
                            {
                                t_skinVisibleAnim.DoAnimation(t_skinVisibleAnim.skin_anims[i].anim_source);

                                if (t.flag.animation_target != null)
                                    return t.flag.animation_target;
                                else
                                    return t;
                            }
                        }
                    }
                }
            }

            //刚创建的目标警告
            if (DataDefine.TRIGGER_TYPE_WARNING == t.flag.trigger_type)
            {
                // Warning-type targets match only on the glow collider and never reach the checks
                // below.
                if (t.flag.glowCheckCollider != null
                    && collider.Equals(t.flag.glowCheckCollider)
            )
                {
                    if (t.flag.animation_target != null)
                        return t.flag.animation_target;
                    else
                        return t;
                }
                continue;
            }

            var tip_b = t.flag.GetComponent<TrionfanLogic>();
            if (tip_b != null)
            {
                // A flag with its own TrionfanLogic matches only its PullCollider; on a miss the
                // scan moves to the next target.
                if (tip_b.PullCollider.Equals(collider))
                {
                    if (t.flag.animation_target != null)
                        return t.flag.animation_target;
                    else
                        return t;
                }
                else
                    continue;
            }

            if (t.flag.animation_target != null)
            {
                tip_b = t.flag.animation_target.flag.GetComponent<TrionfanLogic>();
                // An animation target's pull collider counts only when its logic's CurrentRound
                // equals this round.
                if (tip_b != null && tip_b.PullCollider.Equals(collider) && round == tip_b.CurrentRound)
                {
                    if (t.flag.animation_target != null)
                        return t.flag.animation_target;
                    else
                        return t;
                }
            }

            // Last resort for other targets: the flag's glow collider.
            if (t.flag.glowCheckCollider != null
                && collider.Equals(t.flag.glowCheckCollider)
       )
            {
                if (t.flag.animation_target != null)
                    return t.flag.animation_target;
                else
                    return t;
            }
        }

        return null;
    }

    public List<TargetObject> FoundCurRoomEnemys(int maxRound)
    {
        List<TargetObject> res = new List<TargetObject>();
        // Every round from 0 to maxRound must exist. SortDictionary gives each round up to the
        // highest loaded one a list.
        for (int round = 0; round <= maxRound; round++)
        {
            res.AddRange(foundRealTarget(round));
        }
        return res;
    }

    public List<TargetObject> FoundCurRoomBoss(int maxRound)
    {
        List<TargetObject> res = new List<TargetObject>();
        for (int round = 0; round <= maxRound; round++)
        {
            List<TargetObject> temp = foundRealTarget(round);
            if (temp != null && temp.Count > 0)
            {
                for (int i = 0; i < temp.Count; i++)
                {
                    // Only nodes whose type equals EnemyType.BOSS are kept.
                    if (temp[i].NodeSelf != null && temp[i].NodeSelf.type == (int)EnemyType.BOSS)
                        res.Add(temp[i]);
                }
            }
        }
        return res;
    }


    public int GetRemainBoss(int round)
    {
        int res = 0;
        // Counts live BOSS-type targets over rounds 0 to round inclusive, so a negative round
        // gives 0.
        for (int i = 0; i <= round; i++)
        {
            var tmp = roundTargets[i];
            for (int j = 0; j < tmp.Count; j++)
            {
                if (tmp[j].destroyed)
                    continue;

                if (tmp[j].NodeSelf != null && tmp[j].NodeSelf.type == (int)EnemyType.BOSS)
                {
                    res++;
                }


            }

        }
        return res;
    }
    public void ResetRoundTargets(int round)
    {
        // A copy is iterated because RemoveTree removes each target from roundTargets[round]
        // during the loop.
        var copyRoundTargets = new List<TargetObject>(roundTargets[round]);
        foreach (TargetObject t in copyRoundTargets)
        {
            // 目标的生命周期
            // - 不透明
            // - 不被射击
            // - 没有被击毁动画
            // - 强制回收
            GD.forceStop((t.NodeSelf));
            // 维持普通状态
            var stateCtl = t.NodeSelf.trigger.transStateCtl;
            // The state controller and its mat states are both updated before the flags reset.
            State.Update(stateCtl);
            State.Update(stateCtl.curNeatStates.mat);

            t.InitFlags();

            t.transEffect.attackDetail_Ai.gamePoseCount = 0;

            if (t.transEffect.animator != null)
            {
                // fSpeed goes to 0 and hitTime to -1.
                t.transEffect.animator.SetFloat("fSpeed", 0);     // 加交互狂暴的动作路径
                t.transEffect.animator.SetFloat("hitTime", -1);   // 受击狂暴
            }

            State.Combine(t.NodeSelf.transEffect);
            t.NodeSelf.transEffect.ChangeState_EveryFrame();

            if (t.NodeSelf.trigger != null && t.NodeSelf.trigger.animationBehavior != null)
                t.NodeSelf.trigger.animationBehavior.deathForceStop(t.NodeSelf);
            t.DelayShow();

            // Each target leaves every list before the round reloads.
            RemoveTree(round, t);
        }
        // Instance(null) returns this same object. The reload refills the now empty round list, or
        // for round 0 replaces the whole dictionary.
        TargetManager.Instance(null).load(round, GD.getCurrMarktable(), mFieldEnv, (GameType)GM.game_type);

        // Only random targets with a flag are shown, each after its own initShowTime.
        if (roundRandomTargets.ContainsKey(round))
            roundRandomTargets[round].ForEach(item =>
            {
                if (item.flag != null)
                {
                    item.DelayShow(item.flag.initShowTime);
                }
            });
    }


    public void PrintRoundTargets()
    {
        // One log entry: a header per round with its count, then a line per target. Every target
        // needs a NodeSelf.
        string info = "";
        foreach (int key in roundTargets.Keys)
        {
            info += "Round " + key + " target amount " + roundTargets[key].Count + "\n";
            foreach (var item in roundTargets[key])
            {
                info += item.NodeSelf.getUpgradeGroup() + "----" + item.ToString() + "----" + item.NodeSelf.name + "\n";
            }
        }
        Debug.Log(info);
    }

    public List<TargetObject> FoundObstacleTarget(int round)
    {
        List<TargetObject> res = new List<TargetObject>();
        foreach (TargetObject t in roundTargets[round])
        {
            // Keeps targets whose flag's group name equals this fixed string and whose
            // OtherFlagHelper reports a pickable barrier.
            if (t.flag.groupName != "步道障碍物")
                continue;

            if (t.OtherFlagHelper == null)
                continue;

            if (t.OtherFlagHelper.HasPickableBarrier)
            {
                res.Add(t);
            }
        }
        return res;
    }

    public List<TargetObject> FoundPromptTarget(int round)
    {
        List<TargetObject> res = new List<TargetObject>();
        foreach (TargetObject t in roundTargets[round])
        {
            // Keeps targets whose flag's group name equals this fixed string and whose object is
            // active in the hierarchy.
            if (t.flag.groupName != "提示")
                continue;

            if (t.gameObject.activeInHierarchy)
            {
                res.Add(t);
            }
        }
        return res;
    }

    public TargetObject FindObject(int round, int id)
    {
        // First live target of the round whose node ID equals id, or null.
        var objs = roundTargets[round];
        for (int i = 0; i < objs.Count; i++)
        {
            if (objs[i].NodeSelf == null) continue;
            if (objs[i].destroyed) continue;
            if (objs[i].NodeSelf.ID == id)
                return objs[i];
        }
        return null;
    }

    public List<TargetObject> foundRealTarget(int round)
    {
        List<TargetObject> res = new List<TargetObject>();
        foreach (var snipeTarget in roundTargets[round])
        {
            if (snipeTarget.destroyed)
                continue;

            // Live targets with a detectable node and a flag that has a curTarget.
            if (snipeTarget.NodeSelf != null && snipeTarget.NodeSelf.detectable && snipeTarget.flag != null && snipeTarget.flag.curTarget != null)
            {
                res.Add(snipeTarget);
            }
        }
        return res;
    }
    public int GetRemainEnemys(int round)
    {
        int res = 0;
        // Counts live, detectable, flagged targets across rounds 0 to round, so enemies left in
        // earlier rounds also hold back OnTargetKilled.
        for (int i = 0; i <= round; i++)
        {
            var tmp = roundTargets[i];
            for (int j = 0; j < tmp.Count; j++)
            {
                if (tmp[j].destroyed)
                    continue;

                if (tmp[j].NodeSelf != null && tmp[j].NodeSelf.detectable && tmp[j].flag != null)
                {
                    res++;
                }
            }
        }
        return res;
    }


    public List<TargetObject> GetRemainEnemyList(int round)
    {
        List<TargetObject> unKillEnemyList = new List<TargetObject>();
        for (int i = 0; i <= round; i++)
        {
            var tmp = roundTargets[i];
            for (int j = 0; j < tmp.Count; j++)
            {
                if (tmp[j].destroyed)
                    continue;

                // Same rounds as GetRemainEnemys but without the flag test, so this list can
                // include targets that count skips.
                if (tmp[j].NodeSelf != null && tmp[j].NodeSelf.detectable)
                {
                    unKillEnemyList.Add(tmp[j]);
                }
            }
        }
        return unKillEnemyList;
    }


    public List<TargetObject> GetRoundTargets(int round)
    {
        // A new list of the round's targets that have a flag; callers may change it.
        List<TargetObject> res = new List<TargetObject>();
        foreach (var snipeTarget in roundTargets[round])
        {
            if (snipeTarget.flag != null)
            {
                res.Add(snipeTarget);
            }
        }
        return res;
    }

    public List<TargetObject> GetAllTargets()
    {
        // Returns the live list itself, which holds only targets made since the last load cleared
        // it.
        return targets;
    }



    public void DestroyAllMonster()
    {
        int killCount = 0;
        // A copy is iterated since RemoveTree changes targets. Physics prefabs are passed over,
        // and so are sceReject ones in scene 2.
        foreach (TargetObject t in new List<TargetObject>(targets))
        {
            if (t.gameObject != null)
            {
                var prefab = t.NodeSelf.PrefabContainer;
                if (prefab != null)
                {
                    if (prefab.physics)
                        continue;
                    var PoolScerejectNode = t.NodeSelf.sceReject;
                    if (PoolScerejectNode != null)
                    {
                        if (GM.sceneid == 2)
                        {
                            continue;
                        }
                    }

                    var box_collider = t.GetComponent<BoxCollider>();
                    if (box_collider != null)
                    {
                        // Same 2.4-tall collider column as in LoadTree.
                        box_collider.center = Vector3.up * 1.2f;
                        box_collider.size = Vector3.up * 2.4f;
                    }
                }
                t.OnTriggered(Vector3.back);
                // Read once per target. Above 0, each killed target is removed from the lists;
                // otherwise it stays registered.
                var clearAll = int.Parse(GM.db1.FindParam("clearAllEnemy", "1"));
                if (clearAll > 0)
                    RemoveTree(t.Round, t);
                killCount++;
                // At most 10 kills per call.
                if (killCount >= 10)
                    break;
                t.flag.Complete();
            }
        }
    }

    public void DestroyAllBuild()
    {
        // Destroys the prefab container of each pickable-barrier obstacle in the stable round.
        foreach (var obstacleTarget in FoundObstacleTarget(DataDefine.STABLE_ROUND))
        {
            obstacleTarget.NodeSelf.PrefabContainer.DestroySelf();
        }
    }

    public void KillPhysicPlayTargetByRound(int round)
    {
        // A missing round does nothing. Targets with a prefab container are triggered in order
        // until one carries an Animator, which gets steroid 4 and ends the method.
        if (roundTargets.ContainsKey(round))
            foreach (var item in roundTargets[round])
            {
                if (item != null && item.NodeSelf != null && item.NodeSelf.PrefabContainer != null)
                {
                    item.OnTriggered(Vector3.back);

                    var action = item.GetComponent<Animator>();
                    if (action != null)
                    {
                        action.SetInteger("steroid", 4);
                        return;
                    }
                }
            }
    }

    public void PlayFlashAni()
    {
        // FindObjectsOfType returns only active Animators. Those whose object is named BodyAction
        // get flash set.
        foreach (var anim in GameObject.FindObjectsOfType<Animator>())
        {
            if (anim.gameObject.name.Equals("BodyAction"))
            {
                anim.SetBool("flash", true);
            }
        }
    }
    public void PickUpItem()
    {
        foreach (var item in dropItems)
        {
            // Items whose name contains "logo" are picked up. Changing dropItems while this loop
            // runs would make its enumerator throw.
            if (item != null && item.gameObject != null)
            {
                if (item.gameObject.name.Contains("logo"))
                {
                    item.PickUp();
                }
            }
        }
    }

    public void RemoveDropItem(AutoRotation auto)
    {
        // Removes the first occurrence only.
        if (dropItems.Contains(auto))
        {
            dropItems.Remove(auto);
        }
    }

    public void ClearAll()
    {
        // roundTargets ends up null, so round methods fail until load for round 0 makes a new
        // dictionary. OnTargetKilled checks for null and returns.
        roundTargets.Clear();
        roundTargets = null;

        // 检查目标的生命周期都结束才发起
        foreach (var target in targets)
        {
            // Targets are only marked closed here, not destroyed.
            target.closed = true;
        }

        targets.Clear();
    }
}
