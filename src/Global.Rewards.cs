using System;
using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// The running Global, and the services the weapon reward panel asks it for: tasks, the rank
// mode's weapons and money, texts, the beginner guide, props and the gold shop; item kinds, and
// the rows the reward tiles show.
public partial class Global
{
    // The tasks now open in the rank mode, and whether the task view is showing.
    public class TaskManager
    {
        public List<string> openTasks = new List<string>();
        public bool viewOpen;

        public void SetViewOpenStatus(bool open)
        {
            viewOpen = open;
        }

        public string FindTask(string id)
        {
            return openTasks.Contains(id) ? id : null;
        }
    }

    public class TableSet
    {
        public class RankWeaponInfos
        {
            public RankWeaponInfoItem Get(int id)
            {
                WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(id);
                return weapon == null ? null : new RankWeaponInfoItem { ID = weapon.id, Name = weapon.name, Score = weapon.attack, Gain = weapon.isCommon == 1 ? 1 : 2 };
            }
        }

        public RankWeaponInfos RankWeaponInfoTable = new RankWeaponInfos();
    }

    // A text in the current language, found by its English wording; the wording when untranslated.
    public class TextTableSet
    {
        public string GetContent(string key)
        {
            LanguageDefine text = DBManager.Instance.Tables.Language.FirstOrDefault(l => l.en == key);
            return text == null ? key : text.Content;
        }
    }

    // The beginner guide's steps, each done once its flag is saved.
    public class NoviceGuidelines
    {
        public class GuideStep
        {
            public string key;

            public bool IsCompleted
            {
                get { return PlayerPrefs.GetInt("guide_" + key, 0) == 1; }
            }
        }

        public class GuideSteps
        {
            public GuideStep JQC_GetWeapon = new GuideStep { key = "JQC_GetWeapon" };
        }

        public GuideSteps UICtrl = new GuideSteps();
    }

    // The player's props (fruits...), counted in PlayerPrefs by prop id.
    public class PropManagerSet
    {
        public PropManagerSet GetPropInfoCtrl()
        {
            return this;
        }

        public int GetPropNums(int propId)
        {
            return PlayerPrefs.GetInt("prop_" + propId, 0);
        }

        // Spends one fruit of the chapter's good, for the reason given.
        public void ConsumeFruit(int chapterId, int goodId, GainMeansType means)
        {
            PlayerPrefs.SetInt("prop_" + goodId, Mathf.Max(0, GetPropNums(goodId) - 1));
            Debug.Log("ConsumeFruit chapter " + chapterId + " good " + goodId + " for " + means);
        }
    }

    // The gold shop: opens its panel for the gold lacking and keeps what to do once it is bought.
    public class ShopManager
    {
        public Action onGoldBought;
        public int goldNeeded;

        public void OpenGoldBuy(Action onBought, int needed)
        {
            onGoldBought = onBought;
            goldNeeded = needed;
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefabs/ui/panels/GoldBuy"));
        }
    }

    // The kinds of things an item can be.
    public enum ItemType
    {
        Weapon,
        Equipment
    }

    // A config row as the reward tiles read it: name, grade, fragments to unlock, text key.
    public class ConfigRow
    {
        public string Name;
        public WeaponGrade Grade;
        public int UnlockPart;
        public string StringGet;
    }

    public static readonly string[] WeaponGradeNames = { "C", "B", "A", "S", "SS", "SSS" };
    public static readonly Color[] WeaponGradeColors = { Color.white, Color.green, Color.blue, new Color(0.6f, 0.2f, 0.8f), Color.yellow, Color.red };

    public static ConfigRow GetConfig_Weapon_First(int id)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(id);
        return new ConfigRow { Name = weapon.name, Grade = (WeaponGrade)weapon.grade, UnlockPart = weapon.maxFragmentCount };
    }

    // A weapon's fragments share the weapon's row.
    public static ConfigRow GetConfig_WeaponFragment(int id)
    {
        return GetConfig_Weapon_First(id);
    }

    // Equipment rows have no grade: every piece is of the lowest. Ids may carry a kind offset
    // (a multiple of 1000000).
    public static ConfigRow GetConfig_Equipment_Atk_First(int id)
    {
        MateEquipmentDefine equip = DBManager.Instance.Tables.GetMateEquipmentByID(id % 1000000);
        return new ConfigRow { Name = equip.name, Grade = WeaponGrade.C, UnlockPart = equip.maxFragmentCount };
    }

    public static ConfigRow GetConfig_EquipmentFragment(int id)
    {
        return GetConfig_Equipment_Atk_First(id);
    }

    // An action's text is the language text of its id.
    public static ConfigRow GetConfig_Action(int id)
    {
        return new ConfigRow { StringGet = id.ToString() };
    }

    // The prefab named name in an asset folder (its last part lies under Resources).
    public static GameObject FindAsset(string folder, string name)
    {
        return Resources.Load<GameObject>(folder.Substring(folder.LastIndexOf('/') + 1) + "/" + name);
    }

    private static Global instance;

    public static Global Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Global>();
            }
            return instance;
        }
    }

    public TaskManager TaskMgr = new TaskManager();
    public VillasLevelRankLogic RankLogic = new VillasLevelRankLogic();
    public TableSet GameTables = new TableSet();
    public TextTableSet TextTable = new TextTableSet();
    public NoviceGuidelines NoviceGuidelinesData = new NoviceGuidelines();
    public PropManagerSet PropManager = new PropManagerSet();
    public ShopManager ShopMgr = new ShopManager();
}
