/*
 * Keeps a screen-space health bar over a target. After Init supplies the target, Update places the
 * bar each frame just above the top of the target's first child collider and scales it by the
 * target's distance from the camera. OnMonsterAttacked turns a remaining-life count into the
 * slider fraction against the configured Hp for the target's cardId. Both it and OnMonsterDie hide
 * the bar once the monster is out of life.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 敌人相关，children：敌人
/// </summary>
public class PracticeHeamalStrans : MonoBehaviour
{
    public Slider enemyHp;
    public Slider enemyHpBg;
    public TargetObject targetObj;
    private int monsterLife;
    public GameObject mObj; //用作控制ui显示（角色死亡后的隐藏）
    [HideInInspector]
    public bool isAttacked =false;
    private bool isInit = false;
    public void Init(TargetObject targetObj)
    {
        this.targetObj = targetObj;
        isInit = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Until Init has run there is no target to follow, so the bar stays where it is.
        if (!isInit) return;
        UpdateLifebarPos(targetObj);
    }

    public void UpdateLifebarPos(TargetObject target)
    {
        Vector3 worldPos = target.gameObject.transform.position;
        var h = target.transform.GetChild(0).GetComponent<Collider>();
        // The bar sits 0.2 units above the top of the collider's bounds.
        worldPos.y = h.bounds.center.y + h.bounds.extents.y + 0.2f;
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);

        const float minScale = 0.5f;
        const float maxScale = 1.5f;
        const float minDist = 1000f;


        // Scale falls as the camera depth grows. A depth of 0 gives 1.5, 500 gives 1.0, and 1000
        // or more gives 0.5.
        float scale = Mathf.Lerp(minScale, maxScale, 1 - Mathf.Clamp(screenPos.z, 0, minDist) / minDist);
        this.transform.localScale = Vector3.one * scale;
        screenPos.x = Mathf.Clamp(screenPos.x, Screen.width * -1, Screen.width * 2);
        screenPos.y = Mathf.Clamp(screenPos.y, 0, Screen.height);
        this.transform.position = screenPos;
    }

    public void OnMonsterAttacked(int life)
    {
        // Negative life is treated as 0. A configured Hp of 0 or less becomes 1, so the division
        // always has a divisor. For example, life 30 against Hp 120 sets the slider to 0.25.
        monsterLife = life > 0 ? life : 0;
        var totalLife = quarolio.SharedConfigManager.introduce.MonsterEntry[targetObj.cardId].Hp;
        if (totalLife <= 0)
            totalLife = 1;
        enemyHp.value = (float)monsterLife / totalLife;
        VL.L(VLogType.None, "OnMonsterAttacked", targetObj.name, monsterLife);
        if (monsterLife <= 0)
        {
            gameObject.SetActive(false);
        }
    }
    public void OnMonsterDie()
    {
        VL.L(VLogType.None, "OnMonsterDie", targetObj.name);
        if(gameObject.activeInHierarchy)
            gameObject.SetActive(false);

    }
}
