using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The monsters of a practice battle: the scheme (monster ids, in order) of the round or of a
// round-target row, each spawned from Resources (Monster/<id>) under the target root at the born
// points in turn, one every spawnInterval seconds while enabled.
public class MonsterMgr : MonoBehaviour
{
    public float spawnInterval = 2f;
    private Transform target;
    private Transform player;
    private List<Transform> bornList = new List<Transform>();
    private List<int> scheme = new List<int>();
    private int round = 1;
    private int next;
    private float wait;
    private PlayerPro playerPro;
    private readonly List<GameObject> monsters = new List<GameObject>();

    // With rebuild, the monsters spawned so far are taken away.
    public void init(Transform target, Transform player, List<Transform> bornList, bool rebuild = false)
    {
        this.target = target;
        this.player = player;
        this.bornList = bornList;
        if (rebuild)
        {
            monsters.ForEach(m => Destroy(m));
            monsters.Clear();
        }
    }

    // The scheme of the round's room wave.
    public void init(int round)
    {
        this.round = round;
        scheme = BattleRoomManager.Instance.GetCurTargets(round) ?? new List<int>();
        next = 0;
    }

    // The monsters the scheme brings.
    public int schemeCount
    {
        get { return scheme.Count; }
    }

    // The scheme of a round-target row: its comma-separated target ids.
    public void RebuildScheme(int schemeID)
    {
        quarolio.RoundTargetDefine row = quarolio.DBManager.Instance.GetConfigById<quarolio.RoundTargetDefine>(schemeID);
        scheme = row == null || string.IsNullOrEmpty(row.targetIds) ? new List<int>() : row.targetIds.Split(',').Select(int.Parse).ToList();
        next = 0;
    }

    public void setPlayer(PlayerPro player)
    {
        playerPro = player;
    }

    public void repeatSchemesScenesChangeScheme()
    {
        next = 0;
        wait = 0f;
    }

    public int getActive_MonsterCount()
    {
        monsters.RemoveAll(m => m == null);
        return monsters.Count(m => m.activeSelf);
    }

    // Lets count more monsters of the scheme loose at once.
    public void unleash(int count)
    {
        for (int i = 0; i < count; i++)
            Spawn();
    }

    private void Update()
    {
        wait -= Time.deltaTime;
        if (wait > 0f || playerPro == null || playerPro.isDead())
            return;
        wait = spawnInterval;
        Spawn();
    }

    private void Spawn()
    {
        if (next >= scheme.Count || bornList.Count == 0)
            return;
        Transform born = bornList[next % bornList.Count];
        GameObject monster = Instantiate(Resources.Load<GameObject>("Monster/" + scheme[next]), target);
        monster.transform.position = born.position;
        if (player != null)
            monster.transform.LookAt(player);
        EnemyCtrl enemy = monster.GetComponent<EnemyCtrl>();
        BattleRoomManager.Instance.MatchPathForEnemy(enemy, round);
        monsters.Add(monster);
        next++;
        if (enemy != null)
            enemy.OnInit();
    }
}
