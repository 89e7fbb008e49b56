/*
 * Holds one record of integer counters, boolean flags, a string, two enum fields, int- and
 * string-keyed maps, integer lists and one nested PlayerDungon message, and moves it to and from
 * the protobuf binary wire format. Reading goes through Parser or MergeFrom(CodedInputStream),
 * which picks a branch by each incoming wire tag. Writing goes through WriteTo, and CalculateSize
 * must predict its byte count exactly, with the same checks in the same field order. The static
 * codecs are shared by every instance and fix each map or list field's tag, while the copy
 * constructor, Equals and GetHashCode each visit the same set of declared fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace quarolio.data {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public sealed partial class PlayerInfo : pb::IMessage<PlayerInfo> {
    /// <summary>
    /// Shared parser whose factory builds a fresh, empty PlayerInfo for each parse, so every parsed
    /// result gets its own maps, lists and unknown-field set instead of sharing this instance's.
    /// </summary>
    private static readonly pb::MessageParser<PlayerInfo> _parser = new pb::MessageParser<PlayerInfo>(() => new PlayerInfo());
    /// <summary>
    /// Collects any field read from input whose tag matches no case in MergeFrom(CodedInputStream),
    /// such as a field numbered 4, which this message leaves unused; it stays null until the first
    /// such field arrives, and the copy constructor carries it over to copies.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for reading: callers use Parser.ParseFrom with bytes or a stream, which creates
    /// a new message through the factory above and fills it by calling MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static pb::MessageParser<PlayerInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is the only message type (index 0) of StatusMessageReflection, built from
      // StatusMessage.proto. It must stay in step with the order of messages there.
      get { return StatusMessageReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface member, so code that holds only an IMessage reaches the same static
    /// descriptor; reflection-based tools such as the JsonFormatter used by ToString read field
    /// names and numbers from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every number at zero, every bool false, both enums at value 0, TodayTime at the empty
    /// string, PlayerDungon null and each map and list empty, which is exactly the state for which
    /// WriteTo emits zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public PlayerInfo() {
    }

    /// <summary>
    /// Copy constructor behind Clone: numbers, bools and enums are copied by value, the immutable
    /// TodayTime string shares its reference, and each map and list gets its own Clone, so later
    /// edits to one instance's collections do not show in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public PlayerInfo(PlayerInfo other) : this() {
      weaponsInUse_ = other.weaponsInUse_.Clone();
      weapons_ = other.weapons_.Clone();
      hp_ = other.hp_;
      blood_ = other.blood_;
      coins_ = other.coins_;
      shotgunRangeRatio_ = other.shotgunRangeRatio_;
      dollars_ = other.dollars_;
      diamonds_ = other.diamonds_;
      rewardAdViews_ = other.rewardAdViews_;
      levelRewards_ = other.levelRewards_.Clone();
      weaponFragments_ = other.weaponFragments_.Clone();
      keys_ = other.keys_;
      levelKeys_ = other.levelKeys_.Clone();
      watchedAdCount_ = other.watchedAdCount_;
      dayAds_ = other.dayAds_.Clone();
      curRandomWeaponId_ = other.curRandomWeaponId_;
      firstProperty_ = other.firstProperty_;
      secondProperty_ = other.secondProperty_;
      thirdProperty_ = other.thirdProperty_;
      fourthProperty_ = other.fourthProperty_;
      curUpgradeWeapon_ = other.curUpgradeWeapon_;
      cSWeaponState_ = other.cSWeaponState_;
      upgradeOrderId_ = other.upgradeOrderId_;
      weaponInUseCS_ = other.weaponInUseCS_;
      firstLogin_ = other.firstLogin_;
      guideLVs_ = other.guideLVs_.Clone();
      iapItem1_ = other.iapItem1_;
      iapItem2_ = other.iapItem2_;
      iapItem3_ = other.iapItem3_;
      todayTime_ = other.todayTime_;
      todayCount_ = other.todayCount_;
      todayUpgradeAdCount_ = other.todayUpgradeAdCount_;
      guide_ = other.guide_;
      treasureStates_ = other.treasureStates_.Clone();
      timestampOfGetBullet_ = other.timestampOfGetBullet_.Clone();
      weaponsBullets_ = other.weaponsBullets_.Clone();
      curMateSelect_ = other.curMateSelect_;
      fragmentCollected_ = other.fragmentCollected_.Clone();
      tempFragments_ = other.tempFragments_.Clone();
      mateStates_ = other.mateStates_.Clone();
      dungonRefreshTime_ = other.dungonRefreshTime_;
      dungonRound_ = other.dungonRound_;
      dungonMapID_ = other.dungonMapID_;
      dungonStandInfoID_ = other.dungonStandInfoID_;
      dungonUsedSniper_ = other.dungonUsedSniper_;
      dungonUsedShootgun_ = other.dungonUsedShootgun_;
      dungonPassedCells_ = other.dungonPassedCells_.Clone();
      dungonBullets_ = other.dungonBullets_.Clone();
      dungonBrokenCells_ = other.dungonBrokenCells_.Clone();
      lastDungonLevelCellInfoID_ = other.lastDungonLevelCellInfoID_;
      gunFactorys_ = other.gunFactorys_.Clone();
      talentSkills_ = other.talentSkills_.Clone();
      talentPoint_ = other.talentPoint_;
      drawTalentCount_ = other.drawTalentCount_;
      dungonAdCount_ = other.dungonAdCount_;
      dungonCostSniperBulletCount_ = other.dungonCostSniperBulletCount_;
      dungonCostShootgunBulletCount_ = other.dungonCostShootgunBulletCount_;
      armID_ = other.armID_;
      // A null PlayerDungon stays null in the copy; otherwise the copy holds the object returned
      // by that type's Clone instead of the source's own reference.
      playerDungon_ = other.playerDungon_ != null ? other.playerDungon_.Clone() : null;
      varLong_ = other.varLong_.Clone();
      playerSystemDatas_ = other.playerSystemDatas_.Clone();
      // Unknown fields gathered while parsing travel with the copy too, so a clone of a parsed
      // message still holds them.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a new instance built by the copy constructor; changing the result's scalars, maps or
    /// lists afterwards leaves this instance unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public PlayerInfo Clone() {
      return new PlayerInfo(this);
    }

    /// <summary>Field number for the "weaponsInUse" field.</summary>
    public const int WeaponsInUseFieldNumber = 1;
    /// <summary>
    /// Each weaponsInUse entry is written as its own length-delimited sub-record under outer tag 10
    /// (field 1 &lt;&lt; 3 | wire type 2), with the key as inner field 1 (tag 8, varint) and the
    /// value as inner field 2 (tag 16, varint); every int-to-int map codec below follows this shape
    /// and differs only in its outer tag.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_weaponsInUse_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);
    /// <summary>
    /// The map object is created once and readonly, so the getter-only property below always hands
    /// out this same object; callers change the field by editing the map in place, never by
    /// assigning a new one.
    /// </summary>
    private readonly pbc::MapField<int, int> weaponsInUse_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> WeaponsInUse {
      get { return weaponsInUse_; }
    }

    /// <summary>Field number for the "weapons" field.</summary>
    public const int WeaponsFieldNumber = 2;
    /// <summary>
    /// Values are WeaponState enums carried on the wire as plain varints: the two lambdas cast to
    /// int on write and back to WeaponState on read, so a number with no named WeaponState member
    /// still round-trips as that number.
    /// </summary>
    private static readonly pbc::MapField<int, global::quarolio.data.WeaponState>.Codec _map_weapons_codec
        = new pbc::MapField<int, global::quarolio.data.WeaponState>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForEnum(16, x => (int) x, x => (global::quarolio.data.WeaponState) x), 18);
    private readonly pbc::MapField<int, global::quarolio.data.WeaponState> weapons_ = new pbc::MapField<int, global::quarolio.data.WeaponState>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, global::quarolio.data.WeaponState> Weapons {
      get { return weapons_; }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 3;
    /// <summary>
    /// Plain int32 under field 3; zero is the default and WriteTo skips it, so a stored 0 and an
    /// absent field read back the same.
    /// </summary>
    private int hp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "blood" field.</summary>
    public const int BloodFieldNumber = 5;
    /// <summary>
    /// Field number 4 is not declared between Hp and Blood; a field 4 found in input falls to the
    /// default case of MergeFrom(CodedInputStream) and ends up in _unknownFields.
    /// </summary>
    private int blood_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Blood {
      get { return blood_; }
      set {
        blood_ = value;
      }
    }

    /// <summary>Field number for the "coins" field.</summary>
    public const int CoinsFieldNumber = 6;
    private int coins_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Coins {
      get { return coins_; }
      set {
        coins_ = value;
      }
    }

    /// <summary>Field number for the "shotgunRangeRatio" field.</summary>
    public const int ShotgunRangeRatioFieldNumber = 7;
    /// <summary>
    /// Stored on the wire as fixed 32 bits (wire type 5, tag 61 = 7 &lt;&lt; 3 | 5) rather than a
    /// varint, so every written value takes exactly 4 bytes after its tag; Equals compares it by
    /// bit pattern rather than with ==.
    /// </summary>
    private float shotgunRangeRatio_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public float ShotgunRangeRatio {
      get { return shotgunRangeRatio_; }
      set {
        shotgunRangeRatio_ = value;
      }
    }

    /// <summary>Field number for the "dollars" field.</summary>
    public const int DollarsFieldNumber = 8;
    private int dollars_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Dollars {
      get { return dollars_; }
      set {
        dollars_ = value;
      }
    }

    /// <summary>Field number for the "diamonds" field.</summary>
    public const int DiamondsFieldNumber = 9;
    private int diamonds_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Diamonds {
      get { return diamonds_; }
      set {
        diamonds_ = value;
      }
    }

    /// <summary>Field number for the "rewardAdViews" field.</summary>
    public const int RewardAdViewsFieldNumber = 10;
    private int rewardAdViews_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int RewardAdViews {
      get { return rewardAdViews_; }
      set {
        rewardAdViews_ = value;
      }
    }

    /// <summary>Field number for the "levelRewards" field.</summary>
    public const int LevelRewardsFieldNumber = 11;
    /// <summary>
    /// Outer tag 90 = 11 &lt;&lt; 3 | 2; the inner key and value tags 8 and 16 repeat in every map
    /// because they number the fields inside each entry, not the fields of this message.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_levelRewards_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 90);
    private readonly pbc::MapField<int, int> levelRewards_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> LevelRewards {
      get { return levelRewards_; }
    }

    /// <summary>Field number for the "weaponFragments" field.</summary>
    public const int WeaponFragmentsFieldNumber = 12;
    private static readonly pbc::MapField<int, int>.Codec _map_weaponFragments_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 98);
    private readonly pbc::MapField<int, int> weaponFragments_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> WeaponFragments {
      get { return weaponFragments_; }
    }

    /// <summary>Field number for the "keys" field.</summary>
    public const int KeysFieldNumber = 13;
    /// <summary>
    /// Keys is field 13, still within 1 to 15, so its tag 104 = 13 &lt;&lt; 3 fits in one byte;
    /// CalculateSize charges 1 tag byte for it, against 2 for every field numbered 16 and above.
    /// </summary>
    private int keys_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int Keys {
      get { return keys_; }
      set {
        keys_ = value;
      }
    }

    /// <summary>Field number for the "levelKeys" field.</summary>
    public const int LevelKeysFieldNumber = 14;
    private static readonly pbc::MapField<int, int>.Codec _map_levelKeys_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 114);
    private readonly pbc::MapField<int, int> levelKeys_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> LevelKeys {
      get { return levelKeys_; }
    }

    /// <summary>Field number for the "watchedAdCount" field.</summary>
    public const int WatchedAdCountFieldNumber = 15;
    private int watchedAdCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int WatchedAdCount {
      get { return watchedAdCount_; }
      set {
        watchedAdCount_ = value;
      }
    }

    /// <summary>Field number for the "dayAds" field.</summary>
    public const int DayAdsFieldNumber = 16;
    /// <summary>
    /// String-keyed map: the key codec uses inner tag 10 (field 1, length-delimited) because
    /// strings are length-prefixed, while the value stays a varint under 16; outer tag 130 = 16
    /// &lt;&lt; 3 | 2 is the first map tag that needs two bytes on the wire.
    /// </summary>
    private static readonly pbc::MapField<string, int>.Codec _map_dayAds_codec
        = new pbc::MapField<string, int>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForInt32(16), 130);
    private readonly pbc::MapField<string, int> dayAds_ = new pbc::MapField<string, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<string, int> DayAds {
      get { return dayAds_; }
    }

    /// <summary>Field number for the "curRandomWeaponId" field.</summary>
    public const int CurRandomWeaponIdFieldNumber = 17;
    /// <summary>
    /// Field 17: its tag 136 = 17 &lt;&lt; 3 exceeds 127, so it goes out as the two varint bytes
    /// 136 and 1 (136 = 1 × 128 + 8, so the low seven bits 8 with the continuation bit set give
    /// 136, then the high part 1).
    /// </summary>
    private int curRandomWeaponId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int CurRandomWeaponId {
      get { return curRandomWeaponId_; }
      set {
        curRandomWeaponId_ = value;
      }
    }

    /// <summary>Field number for the "firstProperty" field.</summary>
    public const int FirstPropertyFieldNumber = 18;
    private int firstProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int FirstProperty {
      get { return firstProperty_; }
      set {
        firstProperty_ = value;
      }
    }

    /// <summary>Field number for the "secondProperty" field.</summary>
    public const int SecondPropertyFieldNumber = 19;
    private int secondProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int SecondProperty {
      get { return secondProperty_; }
      set {
        secondProperty_ = value;
      }
    }

    /// <summary>Field number for the "thirdProperty" field.</summary>
    public const int ThirdPropertyFieldNumber = 20;
    private int thirdProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int ThirdProperty {
      get { return thirdProperty_; }
      set {
        thirdProperty_ = value;
      }
    }

    /// <summary>Field number for the "fourthProperty" field.</summary>
    public const int FourthPropertyFieldNumber = 21;
    private int fourthProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int FourthProperty {
      get { return fourthProperty_; }
      set {
        fourthProperty_ = value;
      }
    }

    /// <summary>Field number for the "curUpgradeWeapon" field.</summary>
    public const int CurUpgradeWeaponFieldNumber = 22;
    private int curUpgradeWeapon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int CurUpgradeWeapon {
      get { return curUpgradeWeapon_; }
      set {
        curUpgradeWeapon_ = value;
      }
    }

    /// <summary>Field number for the "CSWeaponState" field.</summary>
    public const int CSWeaponStateFieldNumber = 23;
    /// <summary>
    /// Defaults to enum value 0, which WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom(PlayerInfo) all treat as unset; the reader at tag 184 assigns this backing field
    /// directly, which has the same effect as the setter because the setter does no checking.
    /// </summary>
    private global::quarolio.data.WeaponState cSWeaponState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public global::quarolio.data.WeaponState CSWeaponState {
      get { return cSWeaponState_; }
      set {
        cSWeaponState_ = value;
      }
    }

    /// <summary>Field number for the "upgradeOrderId" field.</summary>
    public const int UpgradeOrderIdFieldNumber = 24;
    private int upgradeOrderId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int UpgradeOrderId {
      get { return upgradeOrderId_; }
      set {
        upgradeOrderId_ = value;
      }
    }

    /// <summary>Field number for the "weaponInUseCS" field.</summary>
    public const int WeaponInUseCSFieldNumber = 25;
    private int weaponInUseCS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int WeaponInUseCS {
      get { return weaponInUseCS_; }
      set {
        weaponInUseCS_ = value;
      }
    }

    /// <summary>Field number for the "firstLogin" field.</summary>
    public const int FirstLoginFieldNumber = 26;
    /// <summary>
    /// Booleans are written only when true, so false and absent read back alike; each written one
    /// costs a 2-byte tag plus the single value byte 1.
    /// </summary>
    private bool firstLogin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public bool FirstLogin {
      get { return firstLogin_; }
      set {
        firstLogin_ = value;
      }
    }

    /// <summary>Field number for the "guideLVs" field.</summary>
    public const int GuideLVsFieldNumber = 27;
    /// <summary>
    /// List codec whose tag 218 = 27 &lt;&lt; 3 | 2 carries the length-delimited wire type, so the
    /// library writes the whole list packed as one length prefix followed by the varints; the
    /// reader also accepts the unpacked tag 216, which holds one varint per occurrence.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_guideLVs_codec
        = pb::FieldCodec.ForInt32(218);
    /// <summary>
    /// Order and duplicates are kept: Equals compares this list element by element in order, and
    /// MergeFrom(PlayerInfo) appends to it rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> guideLVs_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::RepeatedField<int> GuideLVs {
      get { return guideLVs_; }
    }

    /// <summary>Field number for the "IapItem1" field.</summary>
    public const int IapItem1FieldNumber = 28;
    /// <summary>
    /// Three independent flags under fields 28, 29 and 30 with varint tags 224, 232 and 240; each
    /// goes out as two tag bytes plus one value byte, and only when true.
    /// </summary>
    private bool iapItem1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public bool IapItem1 {
      get { return iapItem1_; }
      set {
        iapItem1_ = value;
      }
    }

    /// <summary>Field number for the "IapItem2" field.</summary>
    public const int IapItem2FieldNumber = 29;
    private bool iapItem2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public bool IapItem2 {
      get { return iapItem2_; }
      set {
        iapItem2_ = value;
      }
    }

    /// <summary>Field number for the "IapItem3" field.</summary>
    public const int IapItem3FieldNumber = 30;
    private bool iapItem3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public bool IapItem3 {
      get { return iapItem3_; }
      set {
        iapItem3_ = value;
      }
    }

    /// <summary>Field number for the "todayTime" field.</summary>
    public const int TodayTimeFieldNumber = 31;
    /// <summary>
    /// Starts as the empty string, not null, so the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom(PlayerInfo) can run without a null test.
    /// </summary>
    private string todayTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public string TodayTime {
      get { return todayTime_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, which keeps the
        // no-null rule for every value stored here; an empty string is accepted and is then
        // treated as unset.
        todayTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "todayCount" field.</summary>
    public const int TodayCountFieldNumber = 32;
    private int todayCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int TodayCount {
      get { return todayCount_; }
      set {
        todayCount_ = value;
      }
    }

    /// <summary>Field number for the "todayUpgradeAdCount" field.</summary>
    public const int TodayUpgradeAdCountFieldNumber = 33;
    private int todayUpgradeAdCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int TodayUpgradeAdCount {
      get { return todayUpgradeAdCount_; }
      set {
        todayUpgradeAdCount_ = value;
      }
    }

    /// <summary>Field number for the "guide" field.</summary>
    public const int GuideFieldNumber = 34;
    /// <summary>
    /// Guide is an enum (WeaponEnum.cs): None (0) means absent, and WriteTo skips it.
    /// </summary>
    private quarolio.data.Guide guide_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public quarolio.data.Guide Guide {
      get { return guide_; }
      set {
        guide_ = value;
      }
    }

    /// <summary>Field number for the "treasureStates" field.</summary>
    public const int TreasureStatesFieldNumber = 35;
    private static readonly pbc::MapField<int, int>.Codec _map_treasureStates_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 282);
    private readonly pbc::MapField<int, int> treasureStates_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> TreasureStates {
      get { return treasureStates_; }
    }

    /// <summary>Field number for the "timestampOfGetBullet" field.</summary>
    public const int TimestampOfGetBulletFieldNumber = 36;
    private static readonly pbc::MapField<int, int>.Codec _map_timestampOfGetBullet_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 290);
    private readonly pbc::MapField<int, int> timestampOfGetBullet_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> TimestampOfGetBullet {
      get { return timestampOfGetBullet_; }
    }

    /// <summary>Field number for the "weaponsBullets" field.</summary>
    public const int WeaponsBulletsFieldNumber = 37;
    private static readonly pbc::MapField<int, int>.Codec _map_weaponsBullets_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 298);
    private readonly pbc::MapField<int, int> weaponsBullets_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> WeaponsBullets {
      get { return weaponsBullets_; }
    }

    /// <summary>Field number for the "curMateSelect" field.</summary>
    public const int CurMateSelectFieldNumber = 38;
    private int curMateSelect_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int CurMateSelect {
      get { return curMateSelect_; }
      set {
        curMateSelect_ = value;
      }
    }

    /// <summary>Field number for the "fragmentCollected" field.</summary>
    public const int FragmentCollectedFieldNumber = 39;
    private static readonly pbc::MapField<int, int>.Codec _map_fragmentCollected_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 314);
    private readonly pbc::MapField<int, int> fragmentCollected_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> FragmentCollected {
      get { return fragmentCollected_; }
    }

    /// <summary>Field number for the "tempFragments" field.</summary>
    public const int TempFragmentsFieldNumber = 40;
    private static readonly pbc::MapField<int, int>.Codec _map_tempFragments_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 322);
    private readonly pbc::MapField<int, int> tempFragments_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> TempFragments {
      get { return tempFragments_; }
    }

    /// <summary>Field number for the "mateStates" field.</summary>
    public const int MateStatesFieldNumber = 41;
    /// <summary>
    /// Same enum-valued map shape as Weapons, but with MateState values, under outer tag 330 = 41
    /// &lt;&lt; 3 | 2; unnamed numbers pass through the casts unchanged.
    /// </summary>
    private static readonly pbc::MapField<int, global::quarolio.data.MateState>.Codec _map_mateStates_codec
        = new pbc::MapField<int, global::quarolio.data.MateState>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForEnum(16, x => (int) x, x => (global::quarolio.data.MateState) x), 330);
    private readonly pbc::MapField<int, global::quarolio.data.MateState> mateStates_ = new pbc::MapField<int, global::quarolio.data.MateState>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, global::quarolio.data.MateState> MateStates {
      get { return mateStates_; }
    }

    /// <summary>Field number for the "dungonRefreshTime" field.</summary>
    public const int DungonRefreshTimeFieldNumber = 42;
    /// <summary>
    /// A plain int32 like the other counters; a negative value is accepted, but like every negative
    /// int32 here it costs 10 bytes on the wire because varints sign-extend it to 64 bits.
    /// </summary>
    private int dungonRefreshTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonRefreshTime {
      get { return dungonRefreshTime_; }
      set {
        dungonRefreshTime_ = value;
      }
    }

    /// <summary>Field number for the "dungonRound" field.</summary>
    public const int DungonRoundFieldNumber = 43;
    private int dungonRound_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonRound {
      get { return dungonRound_; }
      set {
        dungonRound_ = value;
      }
    }

    /// <summary>Field number for the "dungonMapID" field.</summary>
    public const int DungonMapIDFieldNumber = 44;
    private int dungonMapID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonMapID {
      get { return dungonMapID_; }
      set {
        dungonMapID_ = value;
      }
    }

    /// <summary>Field number for the "dungonStandInfoID" field.</summary>
    public const int DungonStandInfoIDFieldNumber = 45;
    private int dungonStandInfoID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonStandInfoID {
      get { return dungonStandInfoID_; }
      set {
        dungonStandInfoID_ = value;
      }
    }

    /// <summary>Field number for the "dungonUsedSniper" field.</summary>
    public const int DungonUsedSniperFieldNumber = 46;
    private int dungonUsedSniper_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonUsedSniper {
      get { return dungonUsedSniper_; }
      set {
        dungonUsedSniper_ = value;
      }
    }

    /// <summary>Field number for the "dungonUsedShootgun" field.</summary>
    public const int DungonUsedShootgunFieldNumber = 47;
    private int dungonUsedShootgun_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonUsedShootgun {
      get { return dungonUsedShootgun_; }
      set {
        dungonUsedShootgun_ = value;
      }
    }

    /// <summary>Field number for the "dungonPassedCells" field.</summary>
    public const int DungonPassedCellsFieldNumber = 48;
    /// <summary>
    /// Packed list under tag 386 = 48 &lt;&lt; 3 | 2; the reader also takes unpacked elements under
    /// tag 384.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_dungonPassedCells_codec
        = pb::FieldCodec.ForInt32(386);
    private readonly pbc::RepeatedField<int> dungonPassedCells_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::RepeatedField<int> DungonPassedCells {
      get { return dungonPassedCells_; }
    }

    /// <summary>Field number for the "dungonBullets" field.</summary>
    public const int DungonBulletsFieldNumber = 49;
    private static readonly pbc::MapField<int, int>.Codec _map_dungonBullets_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 394);
    private readonly pbc::MapField<int, int> dungonBullets_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> DungonBullets {
      get { return dungonBullets_; }
    }

    /// <summary>Field number for the "dungonBrokenCells" field.</summary>
    public const int DungonBrokenCellsFieldNumber = 50;
    /// <summary>
    /// Packed list under tag 402 = 50 &lt;&lt; 3 | 2, with tag 400 accepted on input for unpacked
    /// elements.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_dungonBrokenCells_codec
        = pb::FieldCodec.ForInt32(402);
    private readonly pbc::RepeatedField<int> dungonBrokenCells_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::RepeatedField<int> DungonBrokenCells {
      get { return dungonBrokenCells_; }
    }

    /// <summary>Field number for the "lastDungonLevelCellInfoID" field.</summary>
    public const int LastDungonLevelCellInfoIDFieldNumber = 51;
    private int lastDungonLevelCellInfoID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int LastDungonLevelCellInfoID {
      get { return lastDungonLevelCellInfoID_; }
      set {
        lastDungonLevelCellInfoID_ = value;
      }
    }

    /// <summary>Field number for the "gunFactorys" field.</summary>
    public const int GunFactorysFieldNumber = 52;
    /// <summary>
    /// Int keys with string values: the value codec uses inner tag 18 (field 2, length-delimited)
    /// instead of the varint tag 16 that the numeric maps use; the outer tag is 418 = 52 &lt;&lt; 3
    /// | 2.
    /// </summary>
    private static readonly pbc::MapField<int, string>.Codec _map_gunFactorys_codec
        = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 418);
    private readonly pbc::MapField<int, string> gunFactorys_ = new pbc::MapField<int, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, string> GunFactorys {
      get { return gunFactorys_; }
    }

    /// <summary>Field number for the "talentSkills" field.</summary>
    public const int TalentSkillsFieldNumber = 53;
    private static readonly pbc::MapField<int, int>.Codec _map_talentSkills_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 426);
    private readonly pbc::MapField<int, int> talentSkills_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<int, int> TalentSkills {
      get { return talentSkills_; }
    }

    /// <summary>Field number for the "talentPoint" field.</summary>
    public const int TalentPointFieldNumber = 54;
    private int talentPoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int TalentPoint {
      get { return talentPoint_; }
      set {
        talentPoint_ = value;
      }
    }

    /// <summary>Field number for the "drawTalentCount" field.</summary>
    public const int DrawTalentCountFieldNumber = 55;
    private int drawTalentCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DrawTalentCount {
      get { return drawTalentCount_; }
      set {
        drawTalentCount_ = value;
      }
    }

    /// <summary>Field number for the "dungonAdCount" field.</summary>
    public const int DungonAdCountFieldNumber = 56;
    private int dungonAdCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonAdCount {
      get { return dungonAdCount_; }
      set {
        dungonAdCount_ = value;
      }
    }

    /// <summary>Field number for the "dungonCostSniperBulletCount" field.</summary>
    public const int DungonCostSniperBulletCountFieldNumber = 57;
    private int dungonCostSniperBulletCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonCostSniperBulletCount {
      get { return dungonCostSniperBulletCount_; }
      set {
        dungonCostSniperBulletCount_ = value;
      }
    }

    /// <summary>Field number for the "dungonCostShootgunBulletCount" field.</summary>
    public const int DungonCostShootgunBulletCountFieldNumber = 58;
    private int dungonCostShootgunBulletCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int DungonCostShootgunBulletCount {
      get { return dungonCostShootgunBulletCount_; }
      set {
        dungonCostShootgunBulletCount_ = value;
      }
    }

    /// <summary>Field number for the "armID" field.</summary>
    public const int ArmIDFieldNumber = 59;
    private int armID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int ArmID {
      get { return armID_; }
      set {
        armID_ = value;
      }
    }

    /// <summary>Field number for the "PlayerDungon" field.</summary>
    public const int PlayerDungonFieldNumber = 60;
    /// <summary>
    /// The only nested message field; null means absent, and WriteTo, CalculateSize, GetHashCode,
    /// the copy constructor and both MergeFrom methods test for null before touching it. Unlike
    /// TodayTime, the setter below accepts null, which clears the field.
    /// </summary>
    private global::quarolio.data.PlayerDungon playerDungon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public global::quarolio.data.PlayerDungon PlayerDungon {
      get { return playerDungon_; }
      set {
        playerDungon_ = value;
      }
    }

    /// <summary>Field number for the "varLong" field.</summary>
    public const int VarLongFieldNumber = 61;
    /// <summary>
    /// The one list of 64-bit values, packed under tag 490 = 61 &lt;&lt; 3 | 2, with unpacked tag
    /// 488 also read; it is reached through the property varLong.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_varLong_codec
        = pb::FieldCodec.ForInt64(490);
    private readonly pbc::RepeatedField<long> varLong_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::RepeatedField<long> varLong {
      get { return varLong_; }
    }

    /// <summary>Field number for the "PlayerSystemDatas" field.</summary>
    public const int PlayerSystemDatasFieldNumber = 62;
    /// <summary>
    /// String-to-string map and the highest-numbered field: the key uses inner tag 10 and the value
    /// inner tag 18, both length-delimited, under outer tag 498 = 62 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_playerSystemDatas_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 498);
    private readonly pbc::MapField<string, string> playerSystemDatas_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public pbc::MapField<string, string> PlayerSystemDatas {
      get { return playerSystemDatas_; }
    }

    /// <summary>
    /// Routes any object through the typed overload; the as-cast yields null for any other type,
    /// and the typed overload returns false for null, so a non-PlayerInfo argument always compares
    /// unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public override bool Equals(object other) {
      return Equals(other as PlayerInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public bool Equals(PlayerInfo other) {
      // Compares fields in declaration order and returns at the first difference; a null argument
      // is unequal, and the same reference is equal without visiting any field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Maps compare by content, not by the order their entries were added, so two maps filled in
      // different orders still match.
      if (!WeaponsInUse.Equals(other.WeaponsInUse)) return false;
      if (!Weapons.Equals(other.Weapons)) return false;
      if (Hp != other.Hp) return false;
      if (Blood != other.Blood) return false;
      if (Coins != other.Coins) return false;
      // Compared by bit pattern: two NaN values with identical bits count as equal here although
      // NaN != NaN in C#, and 0.0 and -0.0 count as unequal because their sign bits differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ShotgunRangeRatio, other.ShotgunRangeRatio)) return false;
      if (Dollars != other.Dollars) return false;
      if (Diamonds != other.Diamonds) return false;
      if (RewardAdViews != other.RewardAdViews) return false;
      if (!LevelRewards.Equals(other.LevelRewards)) return false;
      if (!WeaponFragments.Equals(other.WeaponFragments)) return false;
      if (Keys != other.Keys) return false;
      if (!LevelKeys.Equals(other.LevelKeys)) return false;
      if (WatchedAdCount != other.WatchedAdCount) return false;
      if (!DayAds.Equals(other.DayAds)) return false;
      if (CurRandomWeaponId != other.CurRandomWeaponId) return false;
      if (FirstProperty != other.FirstProperty) return false;
      if (SecondProperty != other.SecondProperty) return false;
      if (ThirdProperty != other.ThirdProperty) return false;
      if (FourthProperty != other.FourthProperty) return false;
      if (CurUpgradeWeapon != other.CurUpgradeWeapon) return false;
      if (CSWeaponState != other.CSWeaponState) return false;
      if (UpgradeOrderId != other.UpgradeOrderId) return false;
      if (WeaponInUseCS != other.WeaponInUseCS) return false;
      if (FirstLogin != other.FirstLogin) return false;
      // Lists compare element by element in order, so [1, 2] and [2, 1] are unequal.
      if(!guideLVs_.Equals(other.guideLVs_)) return false;
      if (IapItem1 != other.IapItem1) return false;
      if (IapItem2 != other.IapItem2) return false;
      if (IapItem3 != other.IapItem3) return false;
      // String == in C# compares contents, not references, so two separately built equal strings
      // match.
      if (TodayTime != other.TodayTime) return false;
      if (TodayCount != other.TodayCount) return false;
      if (TodayUpgradeAdCount != other.TodayUpgradeAdCount) return false;
      // object.Equals boxes both enum values and compares them by value, giving the same result as
      // Guide == other.Guide.
      if (!object.Equals(Guide, other.Guide)) return false;
      if (!TreasureStates.Equals(other.TreasureStates)) return false;
      if (!TimestampOfGetBullet.Equals(other.TimestampOfGetBullet)) return false;
      if (!WeaponsBullets.Equals(other.WeaponsBullets)) return false;
      if (CurMateSelect != other.CurMateSelect) return false;
      if (!FragmentCollected.Equals(other.FragmentCollected)) return false;
      if (!TempFragments.Equals(other.TempFragments)) return false;
      if (!MateStates.Equals(other.MateStates)) return false;
      if (DungonRefreshTime != other.DungonRefreshTime) return false;
      if (DungonRound != other.DungonRound) return false;
      if (DungonMapID != other.DungonMapID) return false;
      if (DungonStandInfoID != other.DungonStandInfoID) return false;
      if (DungonUsedSniper != other.DungonUsedSniper) return false;
      if (DungonUsedShootgun != other.DungonUsedShootgun) return false;
      if(!dungonPassedCells_.Equals(other.dungonPassedCells_)) return false;
      if (!DungonBullets.Equals(other.DungonBullets)) return false;
      if(!dungonBrokenCells_.Equals(other.dungonBrokenCells_)) return false;
      if (LastDungonLevelCellInfoID != other.LastDungonLevelCellInfoID) return false;
      if (!GunFactorys.Equals(other.GunFactorys)) return false;
      if (!TalentSkills.Equals(other.TalentSkills)) return false;
      if (TalentPoint != other.TalentPoint) return false;
      if (DrawTalentCount != other.DrawTalentCount) return false;
      if (DungonAdCount != other.DungonAdCount) return false;
      if (DungonCostSniperBulletCount != other.DungonCostSniperBulletCount) return false;
      if (DungonCostShootgunBulletCount != other.DungonCostShootgunBulletCount) return false;
      if (ArmID != other.ArmID) return false;
      // object.Equals settles the null cases first (both null are equal, one null is unequal) and
      // otherwise calls PlayerDungon's own Equals.
      if (!object.Equals(PlayerDungon, other.PlayerDungon)) return false;
      if(!varLong_.Equals(other.varLong_)) return false;
      if (!PlayerSystemDatas.Equals(other.PlayerSystemDatas)) return false;
      return true;
    }

    /// <summary>
    /// Folds per-field hashes together with XOR, starting from 1; scalars at their default are
    /// skipped, matching the checks in WriteTo, so a field set to 0 hashes the same as one never
    /// set. Example: with only Hp = 5 set, hash = 1 ^ 5 = 4, since int.GetHashCode returns the
    /// value itself.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= WeaponsInUse.GetHashCode();
      hash ^= Weapons.GetHashCode();
      // XOR ignores order and cancels equal terms, so equal values in two fields cancel out: Hp =
      // 5 and Blood = 5 give 1 ^ 5 ^ 5 = 1, the same hash as an empty message, which is allowed
      // because Equals makes the final decision.
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (Blood != 0) hash ^= Blood.GetHashCode();
      if (Coins != 0) hash ^= Coins.GetHashCode();
      // -0.0 compares equal to 0F with !=, so it is skipped here, while any other value is hashed
      // from its bits to stay consistent with the bitwise comparison in Equals.
      if (ShotgunRangeRatio != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ShotgunRangeRatio);
      if (Dollars != 0) hash ^= Dollars.GetHashCode();
      if (Diamonds != 0) hash ^= Diamonds.GetHashCode();
      if (RewardAdViews != 0) hash ^= RewardAdViews.GetHashCode();
      hash ^= LevelRewards.GetHashCode();
      hash ^= WeaponFragments.GetHashCode();
      if (Keys != 0) hash ^= Keys.GetHashCode();
      hash ^= LevelKeys.GetHashCode();
      if (WatchedAdCount != 0) hash ^= WatchedAdCount.GetHashCode();
      hash ^= DayAds.GetHashCode();
      if (CurRandomWeaponId != 0) hash ^= CurRandomWeaponId.GetHashCode();
      if (FirstProperty != 0) hash ^= FirstProperty.GetHashCode();
      if (SecondProperty != 0) hash ^= SecondProperty.GetHashCode();
      if (ThirdProperty != 0) hash ^= ThirdProperty.GetHashCode();
      if (FourthProperty != 0) hash ^= FourthProperty.GetHashCode();
      if (CurUpgradeWeapon != 0) hash ^= CurUpgradeWeapon.GetHashCode();
      if (CSWeaponState != 0) hash ^= CSWeaponState.GetHashCode();
      if (UpgradeOrderId != 0) hash ^= UpgradeOrderId.GetHashCode();
      if (WeaponInUseCS != 0) hash ^= WeaponInUseCS.GetHashCode();
      if (FirstLogin != false) hash ^= FirstLogin.GetHashCode();
      hash ^= guideLVs_.GetHashCode();
      if (IapItem1 != false) hash ^= IapItem1.GetHashCode();
      if (IapItem2 != false) hash ^= IapItem2.GetHashCode();
      if (IapItem3 != false) hash ^= IapItem3.GetHashCode();
      if (TodayTime.Length != 0) hash ^= TodayTime.GetHashCode();
      if (TodayCount != 0) hash ^= TodayCount.GetHashCode();
      if (TodayUpgradeAdCount != 0) hash ^= TodayUpgradeAdCount.GetHashCode();
      if (Guide != 0) hash ^= Guide.GetHashCode();
      hash ^= TreasureStates.GetHashCode();
      hash ^= TimestampOfGetBullet.GetHashCode();
      hash ^= WeaponsBullets.GetHashCode();
      if (CurMateSelect != 0) hash ^= CurMateSelect.GetHashCode();
      hash ^= FragmentCollected.GetHashCode();
      hash ^= TempFragments.GetHashCode();
      hash ^= MateStates.GetHashCode();
      if (DungonRefreshTime != 0) hash ^= DungonRefreshTime.GetHashCode();
      if (DungonRound != 0) hash ^= DungonRound.GetHashCode();
      if (DungonMapID != 0) hash ^= DungonMapID.GetHashCode();
      if (DungonStandInfoID != 0) hash ^= DungonStandInfoID.GetHashCode();
      if (DungonUsedSniper != 0) hash ^= DungonUsedSniper.GetHashCode();
      if (DungonUsedShootgun != 0) hash ^= DungonUsedShootgun.GetHashCode();
      hash ^= dungonPassedCells_.GetHashCode();
      hash ^= DungonBullets.GetHashCode();
      hash ^= dungonBrokenCells_.GetHashCode();
      if (LastDungonLevelCellInfoID != 0) hash ^= LastDungonLevelCellInfoID.GetHashCode();
      hash ^= GunFactorys.GetHashCode();
      hash ^= TalentSkills.GetHashCode();
      if (TalentPoint != 0) hash ^= TalentPoint.GetHashCode();
      if (DrawTalentCount != 0) hash ^= DrawTalentCount.GetHashCode();
      if (DungonAdCount != 0) hash ^= DungonAdCount.GetHashCode();
      if (DungonCostSniperBulletCount != 0) hash ^= DungonCostSniperBulletCount.GetHashCode();
      if (DungonCostShootgunBulletCount != 0) hash ^= DungonCostShootgunBulletCount.GetHashCode();
      if (ArmID != 0) hash ^= ArmID.GetHashCode();
      // A null PlayerDungon adds nothing to the hash; otherwise its own hash is folded in.
      if (playerDungon_ != null) hash ^= PlayerDungon.GetHashCode();
      hash ^= varLong_.GetHashCode();
      hash ^= PlayerSystemDatas.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Produces the JSON form of the message through JsonFormatter for logs and debugging; it is
    /// not the binary format that WriteTo produces.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field number, each scalar only when it differs from its default
    /// and each map or list through its codec, which writes nothing when empty. Any change to a
    /// condition or tag here must be mirrored in CalculateSize, because the library's ToByteArray
    /// allocates exactly CalculateSize bytes before calling this.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each map entry goes out as its own record under tag 10, so a map of three entries writes
      // three tagged records, and an empty map writes nothing.
      weaponsInUse_.WriteTo(output, _map_weaponsInUse_codec);
      weapons_.WriteTo(output, _map_weapons_codec);
      if (Hp != 0) {
        // Tag 24 = 3 << 3 | 0 (varint) is below 128, so it is written as a single raw byte.
        output.WriteRawTag(24);
        output.WriteInt32(Hp);
      }
      if (Blood != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Blood);
      }
      if (Coins != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Coins);
      }
      if (ShotgunRangeRatio != 0F) {
        // Tag 61 selects the fixed 32-bit wire type, so WriteFloat emits exactly 4 little-endian
        // bytes.
        output.WriteRawTag(61);
        output.WriteFloat(ShotgunRangeRatio);
      }
      if (Dollars != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Dollars);
      }
      if (Diamonds != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Diamonds);
      }
      if (RewardAdViews != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(RewardAdViews);
      }
      levelRewards_.WriteTo(output, _map_levelRewards_codec);
      weaponFragments_.WriteTo(output, _map_weaponFragments_codec);
      if (Keys != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Keys);
      }
      levelKeys_.WriteTo(output, _map_levelKeys_codec);
      if (WatchedAdCount != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(WatchedAdCount);
      }
      dayAds_.WriteTo(output, _map_dayAds_codec);
      if (CurRandomWeaponId != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(CurRandomWeaponId);
      }
      if (FirstProperty != 0) {
        // From field 16 on, tags take two bytes; the first byte steps by 8 per field number (136,
        // 144, 152, ...) while the second stays 1 up to field 31.
        output.WriteRawTag(144, 1);
        output.WriteInt32(FirstProperty);
      }
      if (SecondProperty != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(SecondProperty);
      }
      if (ThirdProperty != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(ThirdProperty);
      }
      if (FourthProperty != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(FourthProperty);
      }
      if (CurUpgradeWeapon != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(CurUpgradeWeapon);
      }
      if (CSWeaponState != 0) {
        output.WriteRawTag(184, 1);
        // The enum is written as its int value through WriteEnum, which uses the same varint
        // encoding as WriteInt32.
        output.WriteEnum((int) CSWeaponState);
      }
      if (UpgradeOrderId != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(UpgradeOrderId);
      }
      if (WeaponInUseCS != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(WeaponInUseCS);
      }
      if (FirstLogin != false) {
        output.WriteRawTag(208, 1);
        output.WriteBool(FirstLogin);
      }
      // Written packed as one record under tag 218 when the list holds elements; an empty list
      // writes nothing at all, not even the tag.
      guideLVs_.WriteTo(output, _repeated_guideLVs_codec);
      if (IapItem1 != false) {
        output.WriteRawTag(224, 1);
        output.WriteBool(IapItem1);
      }
      if (IapItem2 != false) {
        output.WriteRawTag(232, 1);
        output.WriteBool(IapItem2);
      }
      if (IapItem3 != false) {
        output.WriteRawTag(240, 1);
        output.WriteBool(IapItem3);
      }
      if (TodayTime.Length != 0) {
        // Tag 250 = 31 << 3 | 2 is length-delimited, so WriteString emits the UTF-8 byte length as
        // a varint and then the bytes.
        output.WriteRawTag(250, 1);
        output.WriteString(TodayTime);
      }
      if (TodayCount != 0) {
        // Field 32's tag 256 moves the second byte up to 2: 256 = 2 × 128 + 0, giving the bytes
        // 128 and 2.
        output.WriteRawTag(128, 2);
        output.WriteInt32(TodayCount);
      }
      if (TodayUpgradeAdCount != 0) {
        output.WriteRawTag(136, 2);
        output.WriteInt32(TodayUpgradeAdCount);
      }
      if (Guide != 0) {
        // Tag 272 (field 34, varint) is sent as 144, 2 and is followed by the Guide's value.
        output.WriteRawTag(144, 2);
        output.WriteEnum((int) Guide);
      }
      treasureStates_.WriteTo(output, _map_treasureStates_codec);
      timestampOfGetBullet_.WriteTo(output, _map_timestampOfGetBullet_codec);
      weaponsBullets_.WriteTo(output, _map_weaponsBullets_codec);
      if (CurMateSelect != 0) {
        output.WriteRawTag(176, 2);
        output.WriteInt32(CurMateSelect);
      }
      fragmentCollected_.WriteTo(output, _map_fragmentCollected_codec);
      tempFragments_.WriteTo(output, _map_tempFragments_codec);
      // MateStates entries go out through the enum codec, each value cast to int on the way.
      mateStates_.WriteTo(output, _map_mateStates_codec);
      if (DungonRefreshTime != 0) {
        output.WriteRawTag(208, 2);
        output.WriteInt32(DungonRefreshTime);
      }
      if (DungonRound != 0) {
        output.WriteRawTag(216, 2);
        output.WriteInt32(DungonRound);
      }
      if (DungonMapID != 0) {
        output.WriteRawTag(224, 2);
        output.WriteInt32(DungonMapID);
      }
      if (DungonStandInfoID != 0) {
        output.WriteRawTag(232, 2);
        output.WriteInt32(DungonStandInfoID);
      }
      if (DungonUsedSniper != 0) {
        output.WriteRawTag(240, 2);
        output.WriteInt32(DungonUsedSniper);
      }
      if (DungonUsedShootgun != 0) {
        output.WriteRawTag(248, 2);
        output.WriteInt32(DungonUsedShootgun);
      }
      // The two cell lists are written packed on either side of the bullet map, which keeps the
      // ascending order of fields 48, 49 and 50.
      dungonPassedCells_.WriteTo(output, _repeated_dungonPassedCells_codec);
      dungonBullets_.WriteTo(output, _map_dungonBullets_codec);
      dungonBrokenCells_.WriteTo(output, _repeated_dungonBrokenCells_codec);
      if (LastDungonLevelCellInfoID != 0) {
        // Tag 408 = 51 << 3 encodes as 152, 3, because 408 = 3 × 128 + 24 and 24 | 128 = 152.
        output.WriteRawTag(152, 3);
        output.WriteInt32(LastDungonLevelCellInfoID);
      }
      gunFactorys_.WriteTo(output, _map_gunFactorys_codec);
      talentSkills_.WriteTo(output, _map_talentSkills_codec);
      if (TalentPoint != 0) {
        output.WriteRawTag(176, 3);
        output.WriteInt32(TalentPoint);
      }
      if (DrawTalentCount != 0) {
        output.WriteRawTag(184, 3);
        output.WriteInt32(DrawTalentCount);
      }
      if (DungonAdCount != 0) {
        output.WriteRawTag(192, 3);
        output.WriteInt32(DungonAdCount);
      }
      if (DungonCostSniperBulletCount != 0) {
        output.WriteRawTag(200, 3);
        output.WriteInt32(DungonCostSniperBulletCount);
      }
      if (DungonCostShootgunBulletCount != 0) {
        output.WriteRawTag(208, 3);
        output.WriteInt32(DungonCostShootgunBulletCount);
      }
      if (ArmID != 0) {
        output.WriteRawTag(216, 3);
        output.WriteInt32(ArmID);
      }
      // The nested message goes out under tag 482 = 60 << 3 | 2, as the bytes 226 and 3;
      // WriteMessage writes its size first and then its fields, so PlayerDungon's own
      // CalculateSize must also agree with its WriteTo.
      if (playerDungon_ != null) {
        output.WriteRawTag(226, 3);
        output.WriteMessage(PlayerDungon);
      }
      // The packed 64-bit list and then the string map close the output; both write nothing when
      // empty.
      varLong_.WriteTo(output, _repeated_varLong_codec);
      playerSystemDatas_.WriteTo(output, _map_playerSystemDatas_codec);
    }

    /// <summary>
    /// Returns the number of bytes WriteTo will produce, adding tag bytes plus value bytes for each
    /// non-default scalar and leaving maps and lists to their codecs. Example: Hp = 300 alone gives
    /// 1 tag byte + 2 varint bytes = 3, while Hp = -1 costs 1 + 10 = 11, because a negative int32
    /// is sign-extended to ten varint bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public int CalculateSize() {
      int size = 0;
      // A map's size covers, for each entry, its outer tag, the entry's length prefix and the key
      // and value records inside it.
      size += weaponsInUse_.CalculateSize(_map_weaponsInUse_codec);
      size += weapons_.CalculateSize(_map_weapons_codec);
      if (Hp != 0) {
        // The leading 1 is the single tag byte used by fields 1 to 15.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (Blood != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Blood);
      }
      if (Coins != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coins);
      }
      if (ShotgunRangeRatio != 0F) {
        // 1 tag byte plus a fixed 4 bytes for the float, whatever its value.
        size += 1 + 4;
      }
      if (Dollars != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dollars);
      }
      if (Diamonds != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamonds);
      }
      if (RewardAdViews != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardAdViews);
      }
      size += levelRewards_.CalculateSize(_map_levelRewards_codec);
      size += weaponFragments_.CalculateSize(_map_weaponFragments_codec);
      if (Keys != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Keys);
      }
      size += levelKeys_.CalculateSize(_map_levelKeys_codec);
      if (WatchedAdCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WatchedAdCount);
      }
      size += dayAds_.CalculateSize(_map_dayAds_codec);
      if (CurRandomWeaponId != 0) {
        // Tags from 128 up to 16383 take two varint bytes, which is why every field numbered 16 or
        // more adds 2 rather than 1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurRandomWeaponId);
      }
      if (FirstProperty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(FirstProperty);
      }
      if (SecondProperty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SecondProperty);
      }
      if (ThirdProperty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ThirdProperty);
      }
      if (FourthProperty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(FourthProperty);
      }
      if (CurUpgradeWeapon != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurUpgradeWeapon);
      }
      if (CSWeaponState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) CSWeaponState);
      }
      if (UpgradeOrderId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(UpgradeOrderId);
      }
      if (WeaponInUseCS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(WeaponInUseCS);
      }
      if (FirstLogin != false) {
        // 2 tag bytes plus 1 value byte, since a true bool is always the single varint byte 1.
        size += 2 + 1;
      }
      // A packed list counts its tag, its length prefix and each element's varint, and is 0 when
      // empty; for [1, 300] that is 2 + 1 + 1 + 2 = 6 bytes.
      size += guideLVs_.CalculateSize(_repeated_guideLVs_codec);
      if (IapItem1 != false) {
        size += 2 + 1;
      }
      if (IapItem2 != false) {
        size += 2 + 1;
      }
      if (IapItem3 != false) {
        size += 2 + 1;
      }
      if (TodayTime.Length != 0) {
        // ComputeStringSize covers the length prefix plus the UTF-8 bytes, so "abc" costs 2 tag
        // bytes + 1 length byte + 3 = 6, and non-ASCII characters cost more bytes than characters.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TodayTime);
      }
      if (TodayCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TodayCount);
      }
      if (TodayUpgradeAdCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TodayUpgradeAdCount);
      }
      if (Guide != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Guide);
      }
      size += treasureStates_.CalculateSize(_map_treasureStates_codec);
      size += timestampOfGetBullet_.CalculateSize(_map_timestampOfGetBullet_codec);
      size += weaponsBullets_.CalculateSize(_map_weaponsBullets_codec);
      if (CurMateSelect != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurMateSelect);
      }
      size += fragmentCollected_.CalculateSize(_map_fragmentCollected_codec);
      size += tempFragments_.CalculateSize(_map_tempFragments_codec);
      size += mateStates_.CalculateSize(_map_mateStates_codec);
      if (DungonRefreshTime != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonRefreshTime);
      }
      if (DungonRound != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonRound);
      }
      if (DungonMapID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonMapID);
      }
      if (DungonStandInfoID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonStandInfoID);
      }
      if (DungonUsedSniper != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonUsedSniper);
      }
      if (DungonUsedShootgun != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonUsedShootgun);
      }
      size += dungonPassedCells_.CalculateSize(_repeated_dungonPassedCells_codec);
      size += dungonBullets_.CalculateSize(_map_dungonBullets_codec);
      size += dungonBrokenCells_.CalculateSize(_repeated_dungonBrokenCells_codec);
      if (LastDungonLevelCellInfoID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LastDungonLevelCellInfoID);
      }
      size += gunFactorys_.CalculateSize(_map_gunFactorys_codec);
      size += talentSkills_.CalculateSize(_map_talentSkills_codec);
      if (TalentPoint != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TalentPoint);
      }
      if (DrawTalentCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DrawTalentCount);
      }
      if (DungonAdCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonAdCount);
      }
      if (DungonCostSniperBulletCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonCostSniperBulletCount);
      }
      if (DungonCostShootgunBulletCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DungonCostShootgunBulletCount);
      }
      if (ArmID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ArmID);
      }
      if (playerDungon_ != null) {
        // 2 tag bytes plus ComputeMessageSize, which counts the nested message's length prefix
        // together with its own CalculateSize.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlayerDungon);
      }
      // The list and map sizes are 0 when empty, matching WriteTo, which writes nothing for them.
      size += varLong_.CalculateSize(_repeated_varLong_codec);
      size += playerSystemDatas_.CalculateSize(_map_playerSystemDatas_codec);
      return size;
    }

    /// <summary>
    /// Folds another message into this one: non-default scalars and a non-empty string overwrite,
    /// defaults in other leave this unchanged, map entries replace same-key entries and add the
    /// rest, lists are appended and PlayerDungon merges recursively. Example: with this Coins = 10,
    /// other Coins = 0 leaves 10, while other Coins = 7 gives 7.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public void MergeFrom(PlayerInfo other) {
      // A null source is ignored rather than throwing, and leaves this message unchanged.
      if (other == null) {
        return;
      }
      weaponsInUse_.MergeFrom(other.weaponsInUse_);
      weapons_.MergeFrom(other.weapons_);
      // Only non-zero values overwrite, so merging can never reset Hp to 0; clearing it takes a
      // direct assignment of 0.
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.Blood != 0) {
        Blood = other.Blood;
      }
      if (other.Coins != 0) {
        Coins = other.Coins;
      }
      if (other.ShotgunRangeRatio != 0F) {
        ShotgunRangeRatio = other.ShotgunRangeRatio;
      }
      if (other.Dollars != 0) {
        Dollars = other.Dollars;
      }
      if (other.Diamonds != 0) {
        Diamonds = other.Diamonds;
      }
      if (other.RewardAdViews != 0) {
        RewardAdViews = other.RewardAdViews;
      }
      levelRewards_.MergeFrom(other.levelRewards_);
      weaponFragments_.MergeFrom(other.weaponFragments_);
      if (other.Keys != 0) {
        Keys = other.Keys;
      }
      levelKeys_.MergeFrom(other.levelKeys_);
      if (other.WatchedAdCount != 0) {
        WatchedAdCount = other.WatchedAdCount;
      }
      dayAds_.MergeFrom(other.dayAds_);
      if (other.CurRandomWeaponId != 0) {
        CurRandomWeaponId = other.CurRandomWeaponId;
      }
      if (other.FirstProperty != 0) {
        FirstProperty = other.FirstProperty;
      }
      if (other.SecondProperty != 0) {
        SecondProperty = other.SecondProperty;
      }
      if (other.ThirdProperty != 0) {
        ThirdProperty = other.ThirdProperty;
      }
      if (other.FourthProperty != 0) {
        FourthProperty = other.FourthProperty;
      }
      if (other.CurUpgradeWeapon != 0) {
        CurUpgradeWeapon = other.CurUpgradeWeapon;
      }
      if (other.CSWeaponState != 0) {
        CSWeaponState = other.CSWeaponState;
      }
      if (other.UpgradeOrderId != 0) {
        UpgradeOrderId = other.UpgradeOrderId;
      }
      if (other.WeaponInUseCS != 0) {
        WeaponInUseCS = other.WeaponInUseCS;
      }
      if (other.FirstLogin != false) {
        FirstLogin = other.FirstLogin;
      }
      // Appends other's elements after this list's and keeps duplicates: merging [1, 2] into [2,
      // 3] gives [2, 3, 1, 2].
      guideLVs_.Add(other.guideLVs_);
      if (other.IapItem1 != false) {
        IapItem1 = other.IapItem1;
      }
      if (other.IapItem2 != false) {
        IapItem2 = other.IapItem2;
      }
      if (other.IapItem3 != false) {
        IapItem3 = other.IapItem3;
      }
      // An empty TodayTime in other leaves this string as it was.
      if (other.TodayTime.Length != 0) {
        TodayTime = other.TodayTime;
      }
      if (other.TodayCount != 0) {
        TodayCount = other.TodayCount;
      }
      if (other.TodayUpgradeAdCount != 0) {
        TodayUpgradeAdCount = other.TodayUpgradeAdCount;
      }
      if (other.Guide != 0) {
        Guide = other.Guide;
      }
      treasureStates_.MergeFrom(other.treasureStates_);
      timestampOfGetBullet_.MergeFrom(other.timestampOfGetBullet_);
      weaponsBullets_.MergeFrom(other.weaponsBullets_);
      if (other.CurMateSelect != 0) {
        CurMateSelect = other.CurMateSelect;
      }
      fragmentCollected_.MergeFrom(other.fragmentCollected_);
      tempFragments_.MergeFrom(other.tempFragments_);
      mateStates_.MergeFrom(other.mateStates_);
      if (other.DungonRefreshTime != 0) {
        DungonRefreshTime = other.DungonRefreshTime;
      }
      if (other.DungonRound != 0) {
        DungonRound = other.DungonRound;
      }
      if (other.DungonMapID != 0) {
        DungonMapID = other.DungonMapID;
      }
      if (other.DungonStandInfoID != 0) {
        DungonStandInfoID = other.DungonStandInfoID;
      }
      if (other.DungonUsedSniper != 0) {
        DungonUsedSniper = other.DungonUsedSniper;
      }
      if (other.DungonUsedShootgun != 0) {
        DungonUsedShootgun = other.DungonUsedShootgun;
      }
      // The cell lists are appended too, so merging the same source twice adds its cells twice.
      dungonPassedCells_.Add(other.dungonPassedCells_);
      dungonBullets_.MergeFrom(other.dungonBullets_);
      dungonBrokenCells_.Add(other.dungonBrokenCells_);
      if (other.LastDungonLevelCellInfoID != 0) {
        LastDungonLevelCellInfoID = other.LastDungonLevelCellInfoID;
      }
      gunFactorys_.MergeFrom(other.gunFactorys_);
      talentSkills_.MergeFrom(other.talentSkills_);
      if (other.TalentPoint != 0) {
        TalentPoint = other.TalentPoint;
      }
      if (other.DrawTalentCount != 0) {
        DrawTalentCount = other.DrawTalentCount;
      }
      if (other.DungonAdCount != 0) {
        DungonAdCount = other.DungonAdCount;
      }
      if (other.DungonCostSniperBulletCount != 0) {
        DungonCostSniperBulletCount = other.DungonCostSniperBulletCount;
      }
      if (other.DungonCostShootgunBulletCount != 0) {
        DungonCostShootgunBulletCount = other.DungonCostShootgunBulletCount;
      }
      if (other.ArmID != 0) {
        ArmID = other.ArmID;
      }
      // Creates an empty PlayerDungon when this side has none and then merges into it, so this
      // message keeps its own object rather than taking other's reference.
      if (other.playerDungon_ != null) {
        if (playerDungon_ == null) {
          PlayerDungon = new global::quarolio.data.PlayerDungon();
        }
        PlayerDungon.MergeFrom(other.PlayerDungon);
      }
      varLong_.Add(other.varLong_);
      // String-map entries from other overwrite entries with the same key here; keys found only in
      // this map stay as they were.
      playerSystemDatas_.MergeFrom(other.playerSystemDatas_);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input or of the current length limit,
    /// assigning scalars, adding map entries and list elements, and merging the nested message. A
    /// later occurrence of a scalar tag overwrites the value read earlier, and calling this on a
    /// non-empty instance merges into its existing maps and lists rather than clearing them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag with no case lands here, including a known field number sent with another
            // wire type: Hp sent length-delimited arrives as tag 26 (3 << 3 | 2) and is kept in
            // _unknownFields, which MergeFieldFrom creates on first use.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 marks one map entry; AddEntriesFrom reads that entry's length-prefixed key and
          // value and stores them, so a key that repeats keeps the last value read.
          case 10: {
            weaponsInUse_.AddEntriesFrom(input, _map_weaponsInUse_codec);
            break;
          }
          case 18: {
            weapons_.AddEntriesFrom(input, _map_weapons_codec);
            break;
          }
          case 24: {
            // ReadInt32 reads a varint and keeps its low 32 bits, so a sign-extended negative
            // written by WriteInt32 comes back as the same negative number.
            Hp = input.ReadInt32();
            break;
          }
          case 40: {
            Blood = input.ReadInt32();
            break;
          }
          case 48: {
            Coins = input.ReadInt32();
            break;
          }
          // Tag 61 matches only fixed32 data; a ShotgunRangeRatio sent with any other wire type
          // falls to the default case instead.
          case 61: {
            ShotgunRangeRatio = input.ReadFloat();
            break;
          }
          case 64: {
            Dollars = input.ReadInt32();
            break;
          }
          case 72: {
            Diamonds = input.ReadInt32();
            break;
          }
          case 80: {
            RewardAdViews = input.ReadInt32();
            break;
          }
          case 90: {
            levelRewards_.AddEntriesFrom(input, _map_levelRewards_codec);
            break;
          }
          case 98: {
            weaponFragments_.AddEntriesFrom(input, _map_weaponFragments_codec);
            break;
          }
          case 104: {
            Keys = input.ReadInt32();
            break;
          }
          case 114: {
            levelKeys_.AddEntriesFrom(input, _map_levelKeys_codec);
            break;
          }
          case 120: {
            WatchedAdCount = input.ReadInt32();
            break;
          }
          case 130: {
            dayAds_.AddEntriesFrom(input, _map_dayAds_codec);
            break;
          }
          // Tag 136 is field 17 as a varint; the two bytes 136, 1 written by WriteTo decode back
          // to this single tag value.
          case 136: {
            CurRandomWeaponId = input.ReadInt32();
            break;
          }
          case 144: {
            FirstProperty = input.ReadInt32();
            break;
          }
          case 152: {
            SecondProperty = input.ReadInt32();
            break;
          }
          case 160: {
            ThirdProperty = input.ReadInt32();
            break;
          }
          case 168: {
            FourthProperty = input.ReadInt32();
            break;
          }
          case 176: {
            CurUpgradeWeapon = input.ReadInt32();
            break;
          }
          case 184: {
            // Casts the varint to WeaponState with no range check, so an unnamed number is stored
            // as it is.
            cSWeaponState_ = (global::quarolio.data.WeaponState) input.ReadEnum();
            break;
          }
          case 192: {
            UpgradeOrderId = input.ReadInt32();
            break;
          }
          case 200: {
            WeaponInUseCS = input.ReadInt32();
            break;
          }
          case 208: {
            FirstLogin = input.ReadBool();
            break;
          }
          // Both the packed tag 218 and the unpacked tag 216 feed the same list; AddEntriesFrom
          // reads a whole packed run or a single element depending on which tag arrived.
          case 218:
          case 216: {
            guideLVs_.AddEntriesFrom(input, _repeated_guideLVs_codec);
            break;
          }
          case 224: {
            IapItem1 = input.ReadBool();
            break;
          }
          case 232: {
            IapItem2 = input.ReadBool();
            break;
          }
          case 240: {
            IapItem3 = input.ReadBool();
            break;
          }
          case 250: {
            TodayTime = input.ReadString();
            break;
          }
          // Tags from 256 up are the ones WriteTo emits as two bytes ending in 2; ReadTag returns
          // each as a single uint, which is why the cases use plain numbers.
          case 256: {
            TodayCount = input.ReadInt32();
            break;
          }
          case 264: {
            TodayUpgradeAdCount = input.ReadInt32();
            break;
          }
          // Guide accepts any numeric value through the cast, the same way CSWeaponState does.
          case 272: {
            Guide = (quarolio.data.Guide) input.ReadEnum();
            break;
          }
          case 282: {
            treasureStates_.AddEntriesFrom(input, _map_treasureStates_codec);
            break;
          }
          case 290: {
            timestampOfGetBullet_.AddEntriesFrom(input, _map_timestampOfGetBullet_codec);
            break;
          }
          case 298: {
            weaponsBullets_.AddEntriesFrom(input, _map_weaponsBullets_codec);
            break;
          }
          case 304: {
            CurMateSelect = input.ReadInt32();
            break;
          }
          case 314: {
            fragmentCollected_.AddEntriesFrom(input, _map_fragmentCollected_codec);
            break;
          }
          case 322: {
            tempFragments_.AddEntriesFrom(input, _map_tempFragments_codec);
            break;
          }
          case 330: {
            mateStates_.AddEntriesFrom(input, _map_mateStates_codec);
            break;
          }
          case 336: {
            DungonRefreshTime = input.ReadInt32();
            break;
          }
          case 344: {
            DungonRound = input.ReadInt32();
            break;
          }
          case 352: {
            DungonMapID = input.ReadInt32();
            break;
          }
          case 360: {
            DungonStandInfoID = input.ReadInt32();
            break;
          }
          case 368: {
            DungonUsedSniper = input.ReadInt32();
            break;
          }
          case 376: {
            DungonUsedShootgun = input.ReadInt32();
            break;
          }
          // Packed tag 386 and unpacked tag 384 both append to dungonPassedCells_, keeping arrival
          // order.
          case 386:
          case 384: {
            dungonPassedCells_.AddEntriesFrom(input, _repeated_dungonPassedCells_codec);
            break;
          }
          case 394: {
            dungonBullets_.AddEntriesFrom(input, _map_dungonBullets_codec);
            break;
          }
          case 402:
          case 400: {
            dungonBrokenCells_.AddEntriesFrom(input, _repeated_dungonBrokenCells_codec);
            break;
          }
          case 408: {
            LastDungonLevelCellInfoID = input.ReadInt32();
            break;
          }
          case 418: {
            gunFactorys_.AddEntriesFrom(input, _map_gunFactorys_codec);
            break;
          }
          case 426: {
            talentSkills_.AddEntriesFrom(input, _map_talentSkills_codec);
            break;
          }
          case 432: {
            TalentPoint = input.ReadInt32();
            break;
          }
          case 440: {
            DrawTalentCount = input.ReadInt32();
            break;
          }
          case 448: {
            DungonAdCount = input.ReadInt32();
            break;
          }
          case 456: {
            DungonCostSniperBulletCount = input.ReadInt32();
            break;
          }
          case 464: {
            DungonCostShootgunBulletCount = input.ReadInt32();
            break;
          }
          case 472: {
            ArmID = input.ReadInt32();
            break;
          }
          // A second occurrence of tag 482 merges into the PlayerDungon already read instead of
          // replacing it; ReadMessage reads the length prefix and limits reading to that many
          // bytes while the nested message parses.
          case 482: {
            if (playerDungon_ == null) {
              PlayerDungon = new global::quarolio.data.PlayerDungon();
            }
            input.ReadMessage(PlayerDungon);
            break;
          }
          // Packed tag 490 and unpacked tag 488 both append 64-bit values to varLong_.
          case 490:
          case 488: {
            varLong_.AddEntriesFrom(input, _repeated_varLong_codec);
            break;
          }
          // Each tag-498 record adds one string key/value entry; this is the highest field number
          // the reader has a case for, so anything above it goes to _unknownFields.
          case 498: {
            playerSystemDatas_.AddEntriesFrom(input, _map_playerSystemDatas_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
