/*
 * Declares data shapes for a Unity game: message-name string constants, plain enums, bit-flag
 * enums and field-only classes and structs that hold config rows, reward tables, records and scene
 * references. None of these types contains any logic. They only fix names, numeric values and
 * field layouts for other code to use. Enum values matter where they are combined or aliased, so
 * the worked values below are the ones callers depend on.
 */
using quarolio;
using quarolio.ConfigData;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values are distinct powers of two, so features can be combined: PBR | MOBILEDIFF is 5, and each
/// bit can be tested on its own.
/// </summary>
[Flags]
public enum Material_Feature
{
  PBR = 1,
  MOBILESPEC = 2,
  MOBILEDIFF = 4,
}

/// <summary>
/// [Serializable] lets Unity and other serializers store this plain class as a field of another
/// object.
/// </summary>
[Serializable]
public class MedalData
{
  public int ID;
  public short Medal;
}

/// <summary>
/// A struct, so assigning or passing a ModelData copies all three vectors rather than sharing them.
/// </summary>
public struct ModelData
{
  public UnityEngine.Vector3 postion;
  public UnityEngine.Vector3 rotation;
  public UnityEngine.Vector3 scale;
}

public enum MoveEndStatus
{
  None,
  Loosing,
  Canceling,
}

/// <summary>
/// Constants are compiled into the code that uses them, so changing a value here takes effect only
/// in code that is recompiled.
/// </summary>
public static class MsgType
{
  public const string BATTLE_ENTER = "BATTLE_ENTER";
  public const string BATTLE_RESET = "BATTLE_RESET";
  public const string BATTLE_END = "BATTLE_END";
  public const string SHOOT_PREPARE = "SHOOT_PREPARE";
  public const string SHOOT_GIVEUP = "SHOOT_GIVEUP";
  public const string SHOOT_DONE = "SHOOT_DONE";
  public const string SHOOT_GO = "SHOOT_GO";
  public const string SHOOT_MISS = "SHOOT_MISS";
  /// <summary>
  /// The value leaves out PREPARE, so code that sends or listens for this message must use the
  /// constant rather than retyping its name.
  /// </summary>
  public const string SHOOT_FOCUS_PREPARE_GIVEUP_SWAP = "SHOOT_FOCUS_GIVEUP_SWAP";
  public const string PLAY_FOLLOW_ANIM = "PLAY_FOLLOW_ANIM";
  public const string STOP_FOLLOW_ANIM = "STOP_FOLLOW_ANIM";
  public const string SHOW_BULLET_DECAL = "SHOW_BULLET_DECAL";
  public const string REUSE_BULLET = "REUSE_BULLET";
  public const string LOAD_ARM = "LOAD_ARM";
  public const string UI_OPEN = "UI_OPEN";
  public const string UI_CLOSE = "UI_CLOSE";
  public const string HIT_PLAYER = "HIT_PLAYER";
  public const string CHECK_MATCHEND = "CHECK_MATCHEND";
  public const string CHECK_FIRE_ANIM = "CHECK_FIRE_ANIM";
  public const string ADD_PLAYER_BUFF = "ADD_PLAYER_BUFF";
  public const string End_AwardRoom = "End_AwardRoom";
  public const string ENTER_LEVEL = "ENTER_LEVEL";
  public const string ZOMBIE_READY_TO_ATTACK = "ZOMBIE_READY_TO_ATTACK";
  public const string ZOMBIE_Emit_Bullet = "ZOMBIE_Emit_Bullet";
  public const string BATTLE_END_DUNGEON = "BATTLE_END_DUNGEON";
  public const string ENTER_LEVEL_CS = "ENTER_LEVEL_CS";
  public const string TIPS_OF_NOAD = "TIPS_OF_NOAD";
  public const string SHOW_GUN_TIP = "SHOW_GUN_TIP";
  public const string ON_CHANGE_WEAPON_ICON = "ON_CHANGE_WEAPON_ICON";
  public const string ON_UPDATE_BULLET_COUNT = "ON_UPDATE_BULLET_COUNT";
  public const string ON_SHOP_CHANGE_WEAPON = "ON_SHOP_CHANGE_WEAPON";
  public const string UI_TIP_ADD_BULLETS = "UI_TIP_ADD_BULLETS";
  public const string REFRESH_BULLET_COUNT = "REFRESH_BULLET_COUNT";
  public const string SET_GAMEMATE_INFO = "SET_GAMEMATE_INFO";
  public const string SET_MATE_EQUIPMENT = "SET_MATE_EQUIPMENT";
  public const string ON_SHOW_SKILLINFO = "ON_SHOW_SKILLINFO";
  public const string SHOW_EQUIP_ORIGIN = "SHOW_EQUIP_ORIGIN";
  /// <summary>
  /// The string sent is ON_DISABLE_WIND, not the constant's name, so listeners that match on the
  /// text must use that value.
  /// </summary>
  public const string ON_HANDLE_WIND = "ON_DISABLE_WIND";
  public const string ON_SHOW_SKILL_BTN = "ON_SHOW_SKILL_BTN";
  public const string REFRESH_DUNGON_CELL = "REFRESH_DUNGON_CELL";
  public const string REFRESH_DUNGON_OWN_BULLETS = "REFRESH_DUNGON_OWN_BULLETS";
  public const string ADD_DUNGON_OWN_GUN = "ADD_DUNGON_OWN_GUN";
  public const string BEGIN_MOVE_ARM = "BEGIN_MOVE_ARM";
  public const string STOP_MOVE_ARM = "STOP_MOVE_ARM";
  public const string BEGIN_BREATH_NOISE = "BEGIN_BREATH_NOISE";
  public const string STOP_BREATH_NOISE = "STOP_BREATH_NOISE";
  public const string TARGET_DEAD = "TARGET_DEAD";
  public const string TARGET_BE_HIT = "TARGET_BE_HIT";
  public const string UPDATE_PLAYER_SCORE = "UPDATE_PLAYER_SCORE";
  public const string FRUIT_TIME_OVER = "FRUIT_TIME_OVER";
  public const string GET_CROWN = "GET_CROWN";
  public const string MATCH_END = "MATCH_END";
  public const string START = "START";
  public const string Blur = "Blur";
  public const string BlurOpen = "BlurOpen";
  public const string LevelUIOpen = "LevelUIOpen";
  public const string BlinkEffect = "BlinkEffect";
  public const string OpenBlinkEffect = "OpenBlinkEffect";
  public const string OPEN_ALL_RIGIBODY = "OPEN_ALL_RIGIBODY";
  public const string POUND_ZOMBIE = "POUND_ZOMBIE";
  public const string BOOM_DESTROY = "BOOM_DESTROY";
  public const string ZOMBIE_KILL = "ZOMBIE_KILL";
  public const string ZOMBIE_CHANGE_WAVE = "ZOMBIE_CHANGE_WAVE";
  public const string FLYSCORE = "FLYSCORE";
}

public enum PolygonStatus
{
  None,
  Enter_Small,
  Enter_Big,
}

public class RedRecordData : JavaDataBase
{
  public int levelType;
  public int level;
  public int levelState;
  public int moves;
  public int score;
  public int star;
  public int curLevelSkill;
  public int skillLv;
  public string screenInfo;
  public int screenInfoLevel;
  public int fps;
}

internal enum RewardBoxType
{
  Normal,
  Ad,
  /// <summary>
  /// Implicit values run from 0, so Level5or10 is 2, Other is 3 and Cash is 6.
  /// </summary>
  Level5or10,
  // What the reward box opens into.
  Other,
  Coin,
  OpenBox,
  Cash,
  Weapon,
  Wei,
}

public class RewardInfo
{
  /// <summary>
  /// Keyed by the buff or prize tier, so each RewardType maps to at most one RewardItem.
  /// </summary>
  public Dictionary<RewardType, RewardItem> rewardInfoDic;
  // A row of the in-battle reward tables: what it gives, the reward it changes to, its weight.
  internal Enum_RewardItemType RewardType;
  public int rewardChange;
  public int WeightInfo;
}

public class RewardItem
{
  public List<int> rewardList;
  public float probability;
}

/// <summary>
/// The alias names below share values with earlier members, so ToString on such a value may return
/// either name.
/// </summary>
public enum RewardItemType
{
  None,
  Dollars,
  WeaponFagments,
  MateFragments,
  // The reward box's and the slot machine's names for these, and their other rewards.
  DOLLAR = Dollars,
  WEAPON_FRAGMENT = WeaponFagments,
  EQUIPMENT_FRAGMENT = MateFragments,
  /// <summary>
  /// MateFragments + 1 is 4, so Weapon is 5, WEAPON_FOREVER is 6 and Rewarditem_MEquipBox ends at
  /// 11.
  /// </summary>
  CustomItem = MateFragments + 1,
  Weapon,
  WEAPON_FOREVER,
  WEAPON_THREEDAYS,
  Rewarditem_Jewel,
  Rewarditem_Key,
  Rewarditem_Coin,
  Rewarditem_MEquipBox,
}

public enum RewardType
{
  none,
  HighWeapon,
  MiddleWeapon,
  LowWeapon,
  HighCurrency,
  LowCurrency,
  // The in-battle buffs.
  ChangeBulletRange,
  ChangeAttackRange,
  ReduceFirePeriod,
  FastReload,
}

public class RoundFactorGCfg
{
  public int ID;
  public int GroupID;
  public int Round;
  public int WindRate;
  /// <summary>
  /// Together with MaxWindPower, gives the range of wind strength for the round; WindRate is kept
  /// as a separate integer.
  /// </summary>
  public int MinWindPower;
  public int MaxWindPower;
  public string TargetGroupID;
}

public enum Runtime_light
{
  Disable,
  Enable,
}

public enum ScrollDir
{
  Horizontal,
  Vertical,
}

public enum SettleRewardType
{
  Box,
  Key,
  Coin,
  Weapon,
  Begin,
  EquipmentStar1,
  EquipmentStar2,
  EquipmentStar3,
  EquipmentStar4,
  EquipmentStar5,
}

public enum Shadow_Feature
{
  Disable_Shadow,
  Hard_Shadow,
  Soft_Shadow,
}

/// <summary>
/// All_Done is 1|2|4, so a status equals All_Done only once all three bits are set;
/// Crosshair_Loaded | Arrow_Loaded is only 3.
/// </summary>
[Flags]
public enum Shoot_Res_Status
{
  None = 0,
  Crosshair_Loaded = 1,
  Arrow_Loaded = 2,
  AttendAnim = 4,
  All_Done = 7,
}

public class StageWrapperData : WrapperData
{
  public ChallengeDataDefine challengeData;
  public int stageID;
  public int stageInsertIndex;
  // The player's challenge progress per mode, the mode's level count, and the mode of the stage.
  public List<ChallengeInfo> challengeInfo;
  public int maxLevel;
  public GameMode mode;
}

[Flags]
public enum TargetAttribs
{
  /// <summary>
  /// Being 0, ExistAlways has no bit, and HasFlag(ExistAlways) returns true for every value.
  /// </summary>
  ExistAlways = 0,
  ExistByRound = 1,
  DeadNextRound = 2,
  IsPenetrative = 4,
  RebornNextRound = 8,
  /// <summary>
  /// Bits 16 and 32 form a two-bit field: 16, 32 and 48 read as distances 1, 2 and 3.
  /// HasFlag(Limit_Distance_1) is also true for Limit_Distance_3, so compare the masked bits
  /// instead.
  /// </summary>
  Limit_Distance_1 = 16,
  Limit_Distance_2 = 32,
  Limit_Distance_3 = 48,
  ShowRandomOne = 64,
  AutoPlay = 128,
}

public partial class TargetData : MonoBehaviour
{
  /// <summary>
  /// Being a [Serializable] class, shape is stored and shown in the inspector as part of this
  /// component.
  /// </summary>
  public TargetShapeData shape;
  public int targetDataID;
  public List<int> openRigiBody;
  public List<int> moveRigiBody;
  public int TargetScoreAreaGroupID;
}

public enum TargetDieAttribs
{
  /// <summary>
  /// Values follow the powers of two of a flag set, but the enum lacks [Flags], so a combined value
  /// such as 3 prints as "3" from ToString.
  /// </summary>
  Do_Nothing = 0,
  ImmediatelyReborn = 1,
  NextRoundReborn = 2,
  OtherReborn = 4,
}

public enum TargetEffStatus
{
  Active,
  Hit,
  HitBase,
  Death,
}

public enum TargetObjAniState
{
  idle,
  reaction,
  hit,
  death,
  wait,
}

[Serializable]
public class TargetShapeData
{
  public Transform center;
  public GameObject HitDeathNode;
  public GameObject EventNodeName;
  public AnimationPlayer aniPlayer;
  public Color hitColor;
}

namespace CytoRTLFix
{
  internal class TashkeelLocation
  {
    /// <summary>
    /// The initial values '\0' and -1 mean that no mark or position has been recorded yet. -1 lies
    /// before any valid index.
    /// </summary>
    public char tashkeel = '\0';
    public int position = -1;
  }
}

public class TempDropGroupInfo
{
  public int[] mCurStageDropItemArray;
  public int[] mCurStageDropRateArray;
  public int mCurDropCount;
}

public class TexInfo
{
  public string name;
  public int width;
  public int height;
  /// <summary>
  /// A long, so byte counts past int's limit of about 2.1 billion do not overflow.
  /// </summary>
  public long bytes;
}

public enum TipType
{
  NoCoins,
  NoAds,
}

public enum TrackDis_Status
{
  None,
  Short_1,
  Short_2,
  Short_3,
}
