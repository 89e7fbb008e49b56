using UnityEngine;
using UnityEngine.SceneManagement;

// The battle screen of a shooting round: the charge of the shot being prepared and its energy.
public class ShootView : MonoBehaviour
{
    // The charged ball and the charge sound kept playing while it grows.
    public class Ball
    {
        public AudioSource keepSound;
    }

    // The opponent of the round; its type decides the charge sound.
    public class Boss
    {
        public eType playerType;
    }

    public bool startPrepareShoot;
    public bool isPlayChargeBallSound;
    public Ball ball = new Ball();
    public Boss myBoss = new Boss();
    public int EnergyMaxValue = 100;
    public int ShootHaveCost;
    public float chargeProgress;

    public void updateProgress(float progress)
    {
        chargeProgress = progress;
    }

    // The settlement of the round: the challenge's control and model, whether the round was won,
    // the reward item and level settled, the gold turret's money and the treasure won.
    public ChallengeCtrl ctrl = new ChallengeCtrl();
    public ChallengeModel model = ChallengeModel.Instance;
    public bool isWin;
    public int MilkItemID;
    public int MilkRewardItemID;
    public int CurrentLevel;
    public Battery battery = new Battery();
    public int treasure;

    public class Battery
    {
        public int money;
    }

    // A money scene is a level of the coin modes (treasure or gold shooting).
    public bool IsMoneyScene()
    {
        int type = MoneySys.Instance.GameType;
        return type == (int)GameType.TreasureShoot || type == (int)GameType.GoldShoot;
    }

    // The double of a money scene: the rewarded ad, after which the settlement pays the double.
    public void OnDoubleTakeCurrency(System.Action onDouble)
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = "Double" }, (success, reward, amount) =>
        {
            if (success)
                onDouble();
        });
    }

    // The double elsewhere: after the rewarded ad, the contribution and soldiers just settled are
    // paid once more.
    public void OnDouble()
    {
        Advertisements.Instance.ShowRewardedVideo(new AdParam { Pos = "Double" }, (success, reward, amount) =>
        {
            if (success)
            {
                MoneySys.Instance.AddContribution(MoneySys.Instance.ChangeContribution);
                MoneySys.Instance.AddSoldierNum(MoneySys.Instance.ChangeSoldierNum);
            }
        });
    }

    // The single claim elsewhere: what was settled is kept and no longer pending.
    public void OnConfirm()
    {
        MoneySys.Instance.ChangeContribution = 0;
        MoneySys.Instance.ChangeSoldierNum = 0;
    }

    // The battle screen's canvas, and the guide's finger, hidden when the guide closes.
    public Canvas MCanvas;
    public GameObject fingerGuide;

    public void EndGuide()
    {
        if (fingerGuide != null)
            fingerGuide.SetActive(false);
    }

    public int GetTreasure()
    {
        return treasure;
    }

    // Plays the level again.
    public void ReEntry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    // Goes on to the next level.
    public void Continue()
    {
        CurrentLevel++;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
