/*
 * Plays the result of opening a treasure box for one gun. OpenBox finds the box listing the gun,
 * chooses a reward case from the box's star and crown flags and condition bits, adds the case's
 * bonus fragments, writes the new total to the player's FragmentDic and sets claim flags. It then
 * arms Update, which counts the fragments up one per frame and calls OnComplete to swap in the
 * opened box and show the close button. mMaxFragmentNum is shared by both stages: first the reward
 * case, then the target total. Closing reloads the level, or goes to the lobby with no GameView.
 */
using AW.Game;
using quarolio;
using TGA;
using UnityEngine;
using UnityEngine.UI;

public class TreasureAwardController : MonoBehaviour
{
    public GameObject[] gunLevels;

    public Slider s;

    public Image gunIcon;

    public Text maxFragment;

    public Text curFragment;

    public Sprite[] boxSp_close;

    public Sprite[] boxSp_open;

    public Image boxClose;

    public Image boxOpen;

    public Button closeBtn;

    private int mGunID;

    private int mCurFragmentNum;

    /// <summary>
    /// Holds the chosen reward case during OpenBox, then the fragment total Update counts up to; -1
    /// means no case has been chosen yet.
    /// </summary>
    private int mMaxFragmentNum = -1;

    private int mBoxIndex;

    public Animation anim;

    private bool isSliderUpdate;

    private bool isAlphaUpdate;

    private Color mCloseBtnColor;

    private float mSliderPercent;

    private object curWeapon;

    public Text fragmentName;

    private TreasureBoxDefine boxData;

    private void Awake()
    {
        this.mCloseBtnColor = this.closeBtn.image.color;
        // Registered once here, so repeated OpenBox calls do not stack click handlers.
        this.closeBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnCloseBtnClick));
    }

    /// <summary>
    /// boxIndex must be valid for boxSp_open. boxData is looked up on the first call and again
    /// whenever the cached box does not contain gunID. Each open picks its own reward case.
    /// </summary>
    public void OpenBox(int gunID, int addFragment, int boxIndex)
    {
        this.mMaxFragmentNum = -1;
        this.mBoxIndex = boxIndex;
        this.mGunID = gunID;
        this.boxOpen.sprite = this.boxSp_open[boxIndex];
        this.anim = this.boxOpen.GetComponent<Animation>();
        this.anim.clip.SampleAnimation(this.boxOpen.gameObject, 0.06f);
        if (this.boxData == null || System.Array.IndexOf(this.boxData.rewardArray, gunID) < 0)
        {
            this.boxData = this.GetTreasureBoxData(gunID);
        }
        if (null == this.boxData)
        {
            Debug.LogError("TreasureBoxDefine no data :" + gunID);
            return;
        }
        int maxFragmentNum = this.boxData.maxFragmentNum;
        // The fragment store is keyed by the ID modulo 100000, e.g. gun 300012 uses key 12.
        int num = this.mGunID % 100000;
        int fragmentNum = GameData.Instance.PlayerProp.GunStatusData.GetFragmentNum(num);
        // This check comes after the box lookup but before any flag is written, so a bad count
        // changes nothing saved.
        if (addFragment <= 0)
        {
            Debug.Log("addFragment param error");
            return;
        }
        int num2 = fragmentNum + addFragment;
        // With the star already claimed the total is capped for the case choice: max 50, had 45,
        // adding 10 gives 50, not 55.
        if (PlayerPrefsManager.GetBool("getStarReward" + this.boxData.id, false))
        {
            num2 = ((num2 >= maxFragmentNum) ? maxFragmentNum : num2);
        }
        int num3;
        if (PlayerPrefsManager.GetBool("getCrownReward" + this.boxData.id, false))
        {
            num3 = 0;
        }
        else
        {
            // Crown case: 0 when claimed; with crownCondition bit 4 set, 3 when the gun is 4 or
            // below or already had and the total reaches the max, else 4; without bit 4 the same
            // test gives 1 or -1.
            num3 = this.CheckBit(this.boxData.crownCondition, 4) == 1 ? (((this.mGunID <= 4 || GameData.Instance.checkHaveWeapon(num)) && num2 >= maxFragmentNum) ? 3 : 4) : ((this.mGunID <= 4 || GameData.Instance.checkHaveWeapon(num)) && num2 >= maxFragmentNum ? 1 : -1);
        }
        int num4;
        if (PlayerPrefsManager.GetBool("getStarReward" + this.boxData.id, false))
        {
            num4 = 0;
        }
        else
        {
            // Star case: 0 when claimed; with starCondition bit 0 set, 4 at exactly the max, 2 at
            // exactly twice it, else 3; without the bit, 1 at the max, 2 at twice it or more, else
            // 0. Max 50 and total 100 without the bit gives 2.
            num4 = this.CheckBit(this.boxData.starCondition, 0) == 1 ? ((num2 != maxFragmentNum) ? ((num2 == maxFragmentNum * 2) ? 2 : 3) : 4) : (num2 == maxFragmentNum ? 1 : (num2 >= maxFragmentNum * 2 ? 2 : 0));
        }
        // Any case above 2 becomes 2, the star reward; otherwise the larger case wins, e.g. crown
        // 1 and star 0 give 1, the crown reward.
        if ((num3 > 2 && this.mMaxFragmentNum == -1) || (num4 > 2 && this.mMaxFragmentNum == -1))
        {
            this.mMaxFragmentNum = 2;
        }
        this.mMaxFragmentNum = ((this.mMaxFragmentNum != -1) ? this.mMaxFragmentNum : Mathf.Max(num3, num4));
        int num5;
        // The case decides the bonus fragments added and which claim flags are set; -1 and 0 add
        // nothing.
        switch (this.mMaxFragmentNum)
        {
            case 1:
                num5 = this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.CrownReward);
                PlayerPrefsManager.SetBool("getCrownReward" + this.boxData.id, true);
                break;
            case 2:
                num5 = this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.StarReward);
                PlayerPrefsManager.SetBool("getStarReward" + this.boxData.id, true);
                break;
            case 3:
                num5 = this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.CrownStarReward);
                PlayerPrefsManager.SetBool("getCrownReward" + this.boxData.id, true);
                PlayerPrefsManager.SetBool("getStarReward" + this.boxData.id, true);
                break;
            case 4:
                num5 = this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.CrownReward) + this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.StarReward);
                PlayerPrefsManager.SetBool("getCrownReward" + this.boxData.id, true);
                PlayerPrefsManager.SetBool("getStarReward" + this.boxData.id, true);
                break;
            default:
                num5 = 0;
                break;
        }
        addFragment += num5;
        // The total is rebuilt from the uncapped count plus the bonus, so the cap above only
        // steered the case.
        num2 = fragmentNum + addFragment;
        // Only an ID whose remainder is 4 and whose value is at most 4, such as 4 itself, skips
        // the count and opens the box after 0.4 s.
        if (num != 4 || this.mGunID > 4)
        {
            if (this.mMaxFragmentNum == 3 && GameData.Instance.checkHaveWeapon(num) && this.mGunID > 4)
            {
                // Passes the None reward divided by the reward count, capped at 10: 60 over 3
                // rewards gives 20, passed as 10.
                int num6 = this.boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.None) / this.boxData.rewardArray.Length;
                if (num6 >= 10)
                {
                    num6 = 10;
                }
                GameData.Instance.PlayerProp.GunStatusData.UnLockGunUpNum(num6);
                GameData.Instance.PlayerProp.GunStatusData.CheckGunUnLock();
                GlobalData.RefreshMap = true;
                AchievementsManager.Instance.UploadProcess("7", (double)GameData.Instance.PlayerProp.GunStatusData.UnLockCount);
            }
            curWeapon = GameData.Instance.PlayerProp.GetWeaponDatas()[num];
            int num7 = fragmentNum;
            GameData.Instance.PlayerProp.GunStatusData.FragmentDic[num] = num2;
            if (num2 >= maxFragmentNum)
            {
                GameData.Instance.PlayerProp.GunStatusData.CheckGunUnLock();
                // The box's gun is had now, so the box is claimed (both flags), as
                // TreaseureManager.Init counts a box whose guns are had: it pays once.
                foreach (string claim in new string[] { "getStarReward", "getCrownReward" })
                    PlayerPrefsManager.SetBool(claim + this.boxData.id, true);
            }
            // num8 always equals addFragment, so mSliderPercent starts at 1.
            int num8 = num2 - num7;
            // The slider runs from the fragments had to the new total, then the box opens.
            this.mCurFragmentNum = num7;
            this.mMaxFragmentNum = num2;
            this.mSliderPercent = (float)num8 / addFragment;
            this.isSliderUpdate = true;
        }
        else
        {
            this.s.gameObject.SetActive(false);
            this.Invoke("OnComplete", 0.4f);
        }
    }

    /// <summary>
    /// Swaps in the closed sprite, shows the open box and replays its animation from frame 0; the
    /// close button then shows.
    /// </summary>
    private void OnComplete()
    {
        this.boxClose.sprite = this.boxSp_close[this.mBoxIndex];
        this.boxClose.gameObject.SetActive(false);
        this.boxOpen.gameObject.SetActive(true);
        this.anim.Stop();
        this.anim.clip.SampleAnimation(this.boxOpen.gameObject, 0f);
        this.anim.Play();
        MySceneManager.Instance.GetSound().PlayOneShot(SoundType.Push);
        // Also stops Update when reached through Invoke on the path with no count.
        this.isSliderUpdate = false;
        this.closeBtn.gameObject.SetActive(true);
    }

    private TreasureBoxDefine GetTreasureBoxData(int gunId)
    {
        // Needs TreaseureManager.Init to have filled treasureList; returns the first box listing
        // gunId exactly, or null.
        foreach (TreasureBoxDefine treasureBoxDefine in TreaseureManager.Instance.treasureList)
        {
            for (int i = 0; i < treasureBoxDefine.rewardArray.Length; i++)
            {
                if (treasureBoxDefine.rewardArray[i] == gunId)
                {
                    return treasureBoxDefine;
                }
            }
        }
        return null;
    }

    private void CreateWeapon()
    {
        if (this.mGunID % 100000 == 0)
        {
            GameObject gameObject = new GameObject("Gun");
            gameObject.transform.SetParent(this.gunIcon.transform, false);
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
            MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
            GunDefine value = GameDataMgr.Instance.GunData.GetValue(this.mGunID);
            GameObject asset = MySceneManager.Instance.GetAsset<GameObject>(value.GetGunPath());
            // Copies the first renderer's mesh and the layer's materials, then negates the layer's
            // local offset and copies its rotation so the model lines up as in the asset.
            meshFilter.sharedMesh = asset.GetComponentInChildren<TGALayerRenderer>().renderers[0].sharedMesh;
            meshRenderer.sharedMaterials = asset.GetComponentInChildren<TGALayerRenderer>().realMaterials;
            Vector3 localPosition = asset.GetComponentInChildren<TGALayerRenderer>().transform.localPosition;
            meshFilter.transform.localPosition = new Vector3(0f - localPosition.x, 0f - localPosition.y, 0f - localPosition.z);
            Quaternion localRotation = asset.GetComponentInChildren<TGALayerRenderer>().transform.localRotation;
            meshFilter.transform.localRotation = localRotation;
        }
    }

    /// <summary>
    /// Advances one fragment per frame and finishes once the count reaches mMaxFragmentNum.
    /// </summary>
    private void Update()
    {
        if (this.isSliderUpdate)
        {
            // Example: had 45, target 55: ten frames raise the count to 55 and the eleventh calls
            // OnComplete.
            if (this.mCurFragmentNum >= this.mMaxFragmentNum)
            {
                this.isSliderUpdate = false;
                this.OnComplete();
            }
            if (this.mCurFragmentNum < this.mMaxFragmentNum)
            {
                this.mCurFragmentNum++;
                // Drains mSliderPercent by one over the target total per step, e.g. 1/55.
                this.mSliderPercent -= 1f / (float)this.mMaxFragmentNum;
            }
        }
    }

    private void OnCloseBtnClick()
    {
        this.ReloadMap();
        this.isSliderUpdate = false;
        this.closeBtn.gameObject.SetActive(false);
    }

    private void ReloadMap()
    {
        // With a live GameView its customers are cleared and the level reloads with a map refresh;
        // otherwise the lobby loads.
        if (GameView.instance != null)
        {
            GameView.instance.customers.Clear();
            GlobalData.RefreshMap = true;
            MySceneManager.Instance.GetSound().PlayOneShot(SoundType.Click);
            MySceneManager.Instance.ReloadLevel();
        }
        else
        {
            Debug.Log("GameView.instance is null ");
            MySceneManager.Instance.GoLobby();
        }
    }

    private int CheckBit(int a, int bit)
    {
        // Example: CheckBit(0b10000, 4) is 1, SetBit(0, 2) is 4 and ClearBit(7, 1) is 5.
        return (a >> bit) & 1;
    }

    private int SetBit(int a, int bit)
    {
        return a | (1 << bit);
    }

    private int ClearBit(int a, int bit)
    {
        return a & ~(1 << bit);
    }
}
