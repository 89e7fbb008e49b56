/*
 * Fills one reward slot on a UI screen from a RewardItemData value. InitData stores the data,
 * hides the optional icons, the weapon panel and the progress bar, then turns on the parts for the
 * item's type: dollars, a whole weapon (permanent or three-day), or a weapon or equipment
 * fragment. Fragment slots show a blue fill for fragments already held and a green fill for those
 * being granted, each as a fraction of the unlock total. UpdateWeaponData later changes a fragment
 * count, writes it through DataProcessManager and redraws only the grade label, count text and
 * bars. InitData has to run first, because UpdateWeaponData acts on the Data.Type that InitData
 * stores.
 */
using UnityEngine;
using UnityEngine.UI;
public struct RewardItemData
{
    public int Count;
    
    public int Id;
    public RewardItemType Type;

    // The slot's place and object on the reward screens, and the item as the slot machine deals
    // it: its kind (Global.ItemType), id and count.
    public int index;
    public GameObject GameObject;
    public int itemType;
    public int itemid;
    public int count;

    /// <summary>
    /// Only Type, Count and Id are set here; index, GameObject, itemType, itemid and count keep
    /// whatever values they already held.
    /// </summary>
    public void Init(RewardItemType type, int count, int id)
    {
        this.Type = type;
        this.Count = count;
        this.Id = id;
    }
}


public class RewardBoxItem : MonoBehaviour
{
    // The reward box slot this item stands for, and its kind.
    public int itemIndex;
    public RewardItemType rewardItemType;

    [SerializeField] private GameObject LevelBack;
    [SerializeField] private GameObject LevelImg;
    
    [SerializeField] private GameObject Icon_Dollar;
    [SerializeField] private GameObject Icon_Weapon;
    [SerializeField] private GameObject Icon_Equipment;
    
    [SerializeField] private Text CountTxt;
    
    [SerializeField] private Text WeaponTxt;
    [SerializeField] private GameObject WeaponObj;

    /// <summary>
    /// Progress holds both fills and their texts. Progress_Blue shows the fragments already held
    /// and Progress_Green shows this reward's count, both against the unlock total.
    /// </summary>
    [SerializeField] private GameObject Progress;
    [SerializeField] private GameObject Progress_Blue;
    [SerializeField] private GameObject Progress_Green;
    [SerializeField] private Text Progress_Txt;
    [SerializeField] private Text Progress_Txt_all;

    /// <summary>
    /// LoadLevelImg shows at most one of these three backgrounds, chosen by grade.
    /// </summary>
    [SerializeField] private GameObject Bg_A;
    [SerializeField] private GameObject Bg_B;
    [SerializeField] private GameObject Bg_S;

    [SerializeField] private Text weaponName;
    
    /// <summary>
    /// RewardItemData is a struct, so this field holds a copy of it. UpdateWeaponData changes this
    /// copy, not the caller's value.
    /// </summary>
    public RewardItemData Data;
    
    void Start()
    {
        
    }

    public void InitData(RewardItemData data)
    {
        Data = data;
        // The type-specific parts are hidden first so that a slot initialized again shows only the
        // new type's parts. The grade backgrounds are not reset here; LoadLevelImg sets them.
        LevelImg.SetActive(false);
        
        Icon_Dollar.SetActive(false);
        Icon_Weapon.SetActive(false);
        Icon_Equipment.SetActive(false);

        WeaponObj.SetActive(false);
        Progress.SetActive(false);
       
        
        if (Data.Type == RewardItemType.DOLLAR)//钱
        {
            InitStateDollars(Data);
        }
        else if (Data.Type == RewardItemType.WEAPON_FOREVER || Data.Type == RewardItemType.WEAPON_THREEDAYS)//整的武器
        {
            WeaponObj.SetActive(true);
            weaponName.text = Global.GetConfig_Weapon_First(Data.Id).Name;

            // The grade is used as an index into WeaponGradeNames and WeaponGradeColors, so both
            // arrays need an entry for every grade value.
            Text gradeTxt = WeaponObj.transform.Find("Text").GetComponent<Text>();
            Global.WeaponGrade grade = Global.GetConfig_Weapon_First(Data.Id).Grade;

            gradeTxt.text = Global.WeaponGradeNames[(int)grade];
            gradeTxt.color = Global.WeaponGradeColors[(int)grade];

            LoadWeaponShowImg(data.Id);
            LoadLevelImg(Global.GetConfig_Weapon_First(Data.Id).Grade);

            // The three-day label also switches CountTxt to a font loaded from Resources. The
            // permanent label takes the string key stored in action config 1003 and looks that key
            // up.
            if (Data.Type == RewardItemType.WEAPON_THREEDAYS)
            {
                CountTxt.text = GameLanguage.GetText("3A2002");//3天
                CountTxt.font = Resources.Load<Font>("Fonts/zh-cn");
            }
            else
            {
                CountTxt.text = GameLanguage.GetText(Global.GetConfig_Action(1003).StringGet);//永久
            }
        }
        else if (Data.Type == RewardItemType.WEAPON_FRAGMENT)//武器碎片
        {
            InitStateWeaponFagments(Data);

        }
        
        else if (Data.Type == RewardItemType.EQUIPMENT_FRAGMENT)//装备碎片
        {
            InitStateEquipmentFagments(Data);
        }


    }


    /// <summary>
    /// Types other than the two fragment kinds are ignored. The new count is written to
    /// DataProcessManager before the redraw, and the redraw reads IntgralChip back from it. Passing
    /// true skips reactivating objects and reloading images.
    /// </summary>
    public void UpdateWeaponData(int count)
    {
        if (Data.Type == RewardItemType.WEAPON_FRAGMENT || Data.Type == RewardItemType.EQUIPMENT_FRAGMENT)
        {
            Data.Count = count;
            switch (Data.Type)
            {
                case RewardItemType.WEAPON_FRAGMENT:
                    DataProcessManager.instance.SetWeaponChipData(Data.Id, count);
                    InitStateWeaponFagments(Data, true);

                    break;
                case RewardItemType.EQUIPMENT_FRAGMENT:
                    DataProcessManager.instance.GetNewEquipmentChipData(Data.Id, count);
                    InitStateEquipmentFagments(Data, true);
                    break;
            }
        }
    }

    private void InitStateDollars(RewardItemData data)
    {
        Icon_Dollar.SetActive(true);
        // For example, a Count of 250 is shown as "250".
        CountTxt.text = Data.Count + "";
    }

    /// <summary>
    /// When onlyUpdateData is true, only the grade label, count text and progress bars are
    /// refreshed. The name comes from the fragment config, while the card grade comes from the
    /// first weapon config for the same Id.
    /// </summary>
    private void InitStateWeaponFagments(RewardItemData data, bool onlyUpdateData = false)
    {
        if (!onlyUpdateData)
        {
            LevelImg.SetActive(true);
            Progress.SetActive(true);
            Icon_Weapon.SetActive(true);
            LoadWeaponShowImg(data.Id);
            LoadLevelImg(Global.GetConfig_Weapon_First(data.Id).Grade);
            weaponName.text = Global.GetConfig_WeaponFragment(data.Id).Name;

        }

        Text gradeTxt = Icon_Weapon.transform.Find("Text").GetComponent<Text>();
        Global.WeaponGrade grade = Global.GetConfig_WeaponFragment(data.Id).Grade;

        gradeTxt.text = Global.WeaponGradeNames[(int)grade];
        gradeTxt.color = Global.WeaponGradeColors[(int)grade];
        // For example, a Count of 5 is shown as "+5".
        CountTxt.text = "+" + Data.Count;

        LoadWeaponFagments(DataProcessManager.instance.GetWeaponData(Data.Id).IntgralChip,
            Global.GetConfig_WeaponFragment(Data.Id).UnlockPart);
    }

    /// <summary>
    /// The equipment Id appears in three forms here. The plain Id gives the level image, the name
    /// and the unlock total; Id+2000000 gives the grade label; and Id+1000000 gives the chips
    /// already held.
    /// </summary>
    private void InitStateEquipmentFagments(RewardItemData data, bool onlyUpdateData = false)
    {
        if (!onlyUpdateData)
        {
            LevelImg.SetActive(true);
            Progress.SetActive(true);
            Icon_Equipment.SetActive(true);

            LoadLevelImg(Global.GetConfig_Equipment_Atk_First(data.Id).Grade);
            weaponName.text = Global.GetConfig_EquipmentFragment(data.Id).Name;

        }
        
        
        
        Text gradeTxt = Icon_Equipment.transform.Find("Text").GetComponent<Text>();
        Global.WeaponGrade grade = Global.GetConfig_EquipmentFragment(data.Id+2000000).Grade;

        gradeTxt.text = Global.WeaponGradeNames[(int)grade];
        gradeTxt.color = Global.WeaponGradeColors[(int)grade];
        CountTxt.text = "+" + Data.Count + "";

        LoadWeaponFagments(DataProcessManager.instance.GetEquipmentChipData(Data.Id+1000000).IntgralChip,
            Global.GetConfig_EquipmentFragment(Data.Id).UnlockPart);
    }

    /// <summary>
    /// For example, with curr 3, sum 10 and Count 2, the blue fill is 0.3, the green fill is 0.2
    /// and both texts read "3/10". The green fill uses Count alone, not curr plus Count. If sum is
    /// 0, float division yields infinity or NaN rather than throwing an exception.
    /// </summary>
    private void LoadWeaponFagments(float curr, float sum)
    {
        Progress_Blue.transform.GetComponent<Image>().fillAmount = (float)curr / (float)sum;
        Progress_Green.transform.GetComponent<Image>().fillAmount = (float)Data.Count / (float)sum;
        Progress_Txt.text = (curr + "/" + sum);
        Progress_Txt_all.text = (curr + "/" + sum);
    }

    /// <summary>
    /// The prefab is found by the weapon ID's text in the loaded-assets folder, and its
    /// SpriteRenderer sprite becomes WeaponObj's icon. Its GunPos/UI GunPosData sets the inner
    /// icon's offset and the scale of Icon/Icon, Sprite1 and Sprite2, and it also moves this whole
    /// item to (0, Y, Z).
    /// </summary>
    private void LoadWeaponShowImg(int weaponID)
    {
        GameObject prefabs = Global.FindAsset("Assets/New Assets/LoadedAssets", weaponID.ToString());
        var spriteRenderer = prefabs.GetComponent<SpriteRenderer>();
        WeaponObj.transform.Find("Icon").GetComponent<Image>().sprite = spriteRenderer.sprite;
        var data = prefabs.transform.Find("GunPos").Find("UI").GetComponent<GunPosData>();
        // Without GunPosData, only the sprite is set, and the positions and scales stay as they
        // were.
        if (data != null)
        {
            WeaponObj.transform.Find("Icon/Icon").transform.localPosition = new Vector3(data.X, data.Y, 0);
            transform.localPosition = new Vector3(0, data.Y, data.Z);
            var localScale = data.Imgs.transform.localScale;
            WeaponObj.transform.Find("Icon/Icon").transform.localScale = localScale;
            WeaponObj.transform.Find("Sprite1").transform.localScale = localScale;
            WeaponObj.transform.Find("Sprite2").transform.localScale = localScale;
        }
    }

    /// <summary>
    /// WHITE and GREEN use Bg_A, BLUE and PURPLE use Bg_B, and GOLD uses Bg_S. The card back uses
    /// Sprite_OutPra_Card_Back entries 0 to 4 in that same order. Any other grade changes nothing.
    /// </summary>
    private void LoadLevelImg(Global.WeaponGrade grade)
    {
        switch (grade)
        {
            case Global.WeaponGrade.WHITE:
             
                Bg_A.SetActive(true);
                Bg_B.SetActive(false);
                Bg_S.SetActive(false);
                LevelBack.GetComponent<Image>().sprite=ReferenceManager.instance.Sprite_OutPra_Card_Back[0];

                break;
            case Global.WeaponGrade.GREEN:
             
                Bg_A.SetActive(true);
                Bg_B.SetActive(false);
                Bg_S.SetActive(false);
                LevelBack.GetComponent<Image>().sprite=ReferenceManager.instance.Sprite_OutPra_Card_Back[1];

                break;
            case Global.WeaponGrade.BLUE:

                Bg_A.SetActive(false);
                Bg_B.SetActive(true);
                Bg_S.SetActive(false);
                LevelBack.GetComponent<Image>().sprite=ReferenceManager.instance.Sprite_OutPra_Card_Back[2];

                break;
            case Global.WeaponGrade.PURPLE:

                Bg_A.SetActive(false);
                Bg_B.SetActive(true);
                Bg_S.SetActive(false);
                LevelBack.GetComponent<Image>().sprite=ReferenceManager.instance.Sprite_OutPra_Card_Back[3];

                break;
            case Global.WeaponGrade.GOLD:
                Bg_A.SetActive(false);
                Bg_B.SetActive(false);
                Bg_S.SetActive(true);
                LevelBack.GetComponent<Image>().sprite=ReferenceManager.instance.Sprite_OutPra_Card_Back[4];
                break;
        }
    }

    /// <summary>
    /// Each Icon image's sprite reference is cleared. The sprites are shared assets (the weapon's
    /// comes from its prefab), so none is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (Icon_Weapon.transform.Find("Icon").GetComponent<Image>().sprite != null)
        {
            Icon_Weapon.transform.Find("Icon").GetComponent<Image>().sprite = null;
        }
        
        if (WeaponObj.transform.Find("Icon").GetComponent<Image>().sprite != null)
        {
            WeaponObj.transform.Find("Icon").GetComponent<Image>().sprite = null;
        }
    
        if (Icon_Equipment.transform.Find("Icon").GetComponent<Image>().sprite != null)
        {
            Icon_Equipment.transform.Find("Icon").GetComponent<Image>().sprite = null;
        }
    }
}
