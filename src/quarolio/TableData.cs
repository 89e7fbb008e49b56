/*
 * Loads a set of game configuration tables from a tag-driven binary stream and serves their rows
 * by integer key. For each of 28 row types, TableData keeps a public list, filled in stream order,
 * and a private dictionary keyed by the row's ID or id field. Deserialize(TableData, DataReader)
 * reads tagged records and passes each one to the matching per-type Deserialize overload through a
 * lazily cached static DeserializeHandler. Only after the stream ends does it build every
 * dictionary from its list. Clear, which the constructor also runs, must come before each fresh
 * load, and the Get...By methods find rows only once that load has finished.
 */
using System.Collections.Generic;
using tabtoy;
namespace quarolio {
	/// <summary>
	/// One instance holds one loaded data set. The constructor leaves every list and dictionary
	/// empty but non-null, so the getters can be called before any load and simply return their
	/// fallback value.
	/// </summary>
	public class TableData {
    	/// <summary>
    	/// Each private dictionary mirrors the public list declared after it, keyed by the row's
    	/// key field. It is filled only at the end of Deserialize, so it reflects the list as it
    	/// stood at that moment.
    	/// </summary>
    	private Dictionary<int, ArmDefine> _ArmByID;
        /// <summary>
        /// Holds rows in the order the stream delivered them. The list is public and mutable, but a
        /// row added here later cannot be reached through GetArmByID, because the index is never
        /// rebuilt outside Deserialize.
        /// </summary>
        public List<ArmDefine> Arm;
    	private Dictionary<int, ArrowDefine> _ArrowByID;
        public List<ArrowDefine> Arrow;
    	private Dictionary<int, ChallengeDataDefine> _ChallengeDataByID;
        public List<ChallengeDataDefine> ChallengeData;
    	/// <summary>
    	/// Keyed by the lowercase id field rather than ID. The same holds for GameConfig, Language,
    	/// RankRobot, RankRound, TreasureBox, Weapon and WeaponRes, and the getter names for those
    	/// tables keep that casing.
    	/// </summary>
    	private Dictionary<int, CountryDataDefine> _CountryDataByid;
        public List<CountryDataDefine> CountryData;
    	private Dictionary<int, DungonInfoDefine> _DungonInfoByID;
        public List<DungonInfoDefine> DungonInfo;
    	private Dictionary<int, DungonKindsDefine> _DungonKindsByID;
        public List<DungonKindsDefine> DungonKinds;
    	private Dictionary<int, DungonMapDefine> _DungonMapByID;
        public List<DungonMapDefine> DungonMap;
    	private Dictionary<int, FieldDataDefine> _FieldDataByID;
        public List<FieldDataDefine> FieldData;
    	/// <summary>
    	/// The lookup and the list hold the same row objects, so a change made to a row fetched by
    	/// ID shows up in the list as well.
    	/// </summary>
    	private Dictionary<int, FieldShapeDataDefine> _FieldShapeDataByID;
        public List<FieldShapeDataDefine> FieldShapeData;
    	private Dictionary<int, GameConfigDefine> _GameConfigByid;
        public List<GameConfigDefine> GameConfig;
    	private Dictionary<int, GameMateDefine> _GameMateByID;
        public List<GameMateDefine> GameMate;
    	private Dictionary<int, LanguageDefine> _LanguageByid;
        public List<LanguageDefine> Language;
    	private Dictionary<int, LevelDefine> _LevelByID;
        public List<LevelDefine> Level;
    	private Dictionary<int, MateEquipmentDefine> _MateEquipmentByID;
        public List<MateEquipmentDefine> MateEquipment;
    	private Dictionary<int, PhysicPlayShapeDefine> _PhysicPlayShapeByID;
        public List<PhysicPlayShapeDefine> PhysicPlayShape;
    	private Dictionary<int, RankingDataDefine> _RankingDataByID;
        public List<RankingDataDefine> RankingData;
    	private Dictionary<int, RankRobotDefine> _RankRobotByid;
        public List<RankRobotDefine> RankRobot;
    	private Dictionary<int, RankRoundDefine> _RankRoundByid;
        public List<RankRoundDefine> RankRound;
    	private Dictionary<int, RewardDatasDefine> _RewardDatasByID;
        public List<RewardDatasDefine> RewardDatas;
    	private Dictionary<int, RoundTargetDefine> _RoundTargetByID;
        public List<RoundTargetDefine> RoundTarget;
    	private Dictionary<int, SoundDefine> _SoundByID;
        public List<SoundDefine> Sound;
    	private Dictionary<int, TalentDefine> _TalentByID;
        public List<TalentDefine> Talent;
    	private Dictionary<int, TalentNumDefine> _TalentNumByID;
        public List<TalentNumDefine> TalentNum;
    	private Dictionary<int, TargetDataDefine> _TargetDataByID;
        public List<TargetDataDefine> TargetData;
    	private Dictionary<int, TargetGroupDefine> _TargetGroupByID;
        public List<TargetGroupDefine> TargetGroup;
    	private Dictionary<int, TreasureBoxDefine> _TreasureBoxByid;
        public List<TreasureBoxDefine> TreasureBox;
    	private Dictionary<int, WeaponDefine> _WeaponByid;
        public List<WeaponDefine> Weapon;
    	private Dictionary<int, WeaponResDefine> _WeaponResByid;
        public List<WeaponResDefine> WeaponRes;
        public Logger TableLogger;
        /// <summary>
        /// Set only by tag 0x6001c in Deserialize and reset to null by Clear, so it stays null when
        /// the stream carries no such tag.
        /// </summary>
        private string _BuildID;

        /// <summary>
        /// Calling Clear here is what makes every collection non-null from the start. Without it,
        /// each getter would throw on a null dictionary, and Deserialize would throw on its first
        /// Add.
        /// </summary>
        public TableData() {
            Clear();
        }
        
    	/// <summary>
    	/// Looks the key up in the dictionary built by Deserialize and returns def on a miss, so an
    	/// unknown key never throws. Example: with rows 1 and 2 loaded, GetArmByID(2) returns row
    	/// 2, GetArmByID(7) returns null, and GetArmByID(7, fallback) returns fallback. Before
    	/// loading, every call returns def.
    	/// </summary>
    	public ArmDefine GetArmByID(int ID, ArmDefine def = null) {
            return _ArmByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Same pattern as GetArmByID. The found row is the very object stored in the Arrow list,
        /// not a copy made here.
        /// </summary>
        public ArrowDefine GetArrowByID(int ID, ArrowDefine def = null) {
            return _ArrowByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public ChallengeDataDefine GetChallengeDataByID(int ID, ChallengeDataDefine def = null) {
            return _ChallengeDataByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Same lookup as the others, keyed by the row's lowercase id. The parameter name follows
        /// that field, which is why it differs from the ID-keyed getters.
        /// </summary>
        public CountryDataDefine GetCountryDataByid(int id, CountryDataDefine def = null) {
            return _CountryDataByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        public DungonInfoDefine GetDungonInfoByID(int ID, DungonInfoDefine def = null) {
            return _DungonInfoByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public DungonKindsDefine GetDungonKindsByID(int ID, DungonKindsDefine def = null) {
            return _DungonKindsByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public DungonMapDefine GetDungonMapByID(int ID, DungonMapDefine def = null) {
            return _DungonMapByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Returns the FieldData row alone. Its FieldShapeID is handed back as a plain number and
        /// is not resolved against FieldShapeData by this method.
        /// </summary>
        public FieldDataDefine GetFieldDataByID(int ID, FieldDataDefine def = null) {
            return _FieldDataByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public FieldShapeDataDefine GetFieldShapeDataByID(int ID, FieldShapeDataDefine def = null) {
            return _FieldShapeDataByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Fetches a GameConfig row by id like any other table. Nothing here selects a single
        /// config row, so the caller decides which key to ask for and gets def if that key was
        /// never loaded.
        /// </summary>
        public GameConfigDefine GetGameConfigByid(int id, GameConfigDefine def = null) {
            return _GameConfigByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        public GameMateDefine GetGameMateByID(int ID, GameMateDefine def = null) {
            return _GameMateByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Returns the whole row with every string column. Choosing one of those columns is left to
        /// the caller.
        /// </summary>
        public LanguageDefine GetLanguageByid(int id, LanguageDefine def = null) {
            return _LanguageByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Level rows also carry a realID column. This getter keys only on ID, so a lookup by
        /// realID would need a scan of the Level list.
        /// </summary>
        public LevelDefine GetLevelByID(int ID, LevelDefine def = null) {
            return _LevelByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public MateEquipmentDefine GetMateEquipmentByID(int ID, MateEquipmentDefine def = null) {
            return _MateEquipmentByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public PhysicPlayShapeDefine GetPhysicPlayShapeByID(int ID, PhysicPlayShapeDefine def = null) {
            return _PhysicPlayShapeByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public RankingDataDefine GetRankingDataByID(int ID, RankingDataDefine def = null) {
            return _RankingDataByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Keyed by id. A missing key returns def instead of throwing, so callers that pass no
        /// fallback must handle null.
        /// </summary>
        public RankRobotDefine GetRankRobotByid(int id, RankRobotDefine def = null) {
            return _RankRobotByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        public RankRoundDefine GetRankRoundByid(int id, RankRoundDefine def = null) {
            return _RankRoundByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        public RewardDatasDefine GetRewardDatasByID(int ID, RewardDatasDefine def = null) {
            return _RewardDatasByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public RoundTargetDefine GetRoundTargetByID(int ID, RoundTargetDefine def = null) {
            return _RoundTargetByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Same TryGetValue-or-default pattern. A miss returns def, and with the default argument
        /// that is null.
        /// </summary>
        public SoundDefine GetSoundByID(int ID, SoundDefine def = null) {
            return _SoundByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public TalentDefine GetTalentByID(int ID, TalentDefine def = null) {
            return _TalentByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public TalentNumDefine GetTalentNumByID(int ID, TalentNumDefine def = null) {
            return _TalentNumByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public TargetDataDefine GetTargetDataByID(int ID, TargetDataDefine def = null) {
            return _TargetDataByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Keyed by the row's ID, not by its GroupID. Rows that share a GroupID can only be
        /// gathered by scanning the TargetGroup list.
        /// </summary>
        public TargetGroupDefine GetTargetGroupByID(int ID, TargetGroupDefine def = null) {
            return _TargetGroupByID.TryGetValue(ID, out var ret) ? ret : def;
        }
        
        public TreasureBoxDefine GetTreasureBoxByid(int id, TreasureBoxDefine def = null) {
            return _TreasureBoxByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Returns the Weapon row as loaded. Integer fields such as armID, weaponResID and
        /// baseArrowID come back as plain numbers, and no getter here resolves them against other
        /// tables.
        /// </summary>
        public WeaponDefine GetWeaponByid(int id, WeaponDefine def = null) {
            return _WeaponByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Last of the keyed lookups. Like the others, it reports nothing about why a key is
        /// missing, whether the data was never loaded or the row does not exist.
        /// </summary>
        public WeaponResDefine GetWeaponResByid(int id, WeaponResDefine def = null) {
            return _WeaponResByid.TryGetValue(id, out var ret) ? ret : def;
        }
        
        /// <summary>
        /// Returns whatever the last load stored. The result is null before loading, after Clear,
        /// or when the stream had no build tag.
        /// </summary>
        public string GetBuildID() {
            return _BuildID;
        }
    	/// <summary>
    	/// Static, so it is shared by every instance. It is created on first use of the property
    	/// below and then reused for all later loads.
    	/// </summary>
    	private static tabtoy.DeserializeHandler<TableData> _TableDataDeserializeHandler;
    	/// <summary>
    	/// Check-then-assign without a lock: calls that race on first use could each build a
    	/// delegate, and whichever assignment lands last is kept. new
    	/// DeserializeHandler&lt;TableData&gt;(Deserialize) binds to the Deserialize overload whose
    	/// first parameter is TableData, because overload resolution matches the delegate's
    	/// parameter types.
    	/// </summary>
    	static DeserializeHandler<TableData> TableDataDeserializeHandler { get {
            if (_TableDataDeserializeHandler == null)
                _TableDataDeserializeHandler = new DeserializeHandler<TableData>(Deserialize);
            return _TableDataDeserializeHandler;
    } } 
    	/// <summary>
    	/// Same lazy pattern for each row type. The method group Deserialize resolves to the
    	/// ArmDefine overload, so each cached handler is tied to exactly one row decoder.
    	/// </summary>
    	private static tabtoy.DeserializeHandler<ArmDefine> _ArmDefineDeserializeHandler;
    	/// <summary>
    	/// The getter is used only by the Deserialize switch below. It builds its handler on the
    	/// first Arm record the first time any instance loads, and never again after that.
    	/// </summary>
    	static DeserializeHandler<ArmDefine> ArmDefineDeserializeHandler { get {
            if (_ArmDefineDeserializeHandler == null)
                _ArmDefineDeserializeHandler = new DeserializeHandler<ArmDefine>(Deserialize);
            return _ArmDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<ArrowDefine> _ArrowDefineDeserializeHandler;
    	static DeserializeHandler<ArrowDefine> ArrowDefineDeserializeHandler { get {
            if (_ArrowDefineDeserializeHandler == null)
                _ArrowDefineDeserializeHandler = new DeserializeHandler<ArrowDefine>(Deserialize);
            return _ArrowDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<ChallengeDataDefine> _ChallengeDataDefineDeserializeHandler;
    	static DeserializeHandler<ChallengeDataDefine> ChallengeDataDefineDeserializeHandler { get {
            if (_ChallengeDataDefineDeserializeHandler == null)
                _ChallengeDataDefineDeserializeHandler = new DeserializeHandler<ChallengeDataDefine>(Deserialize);
            return _ChallengeDataDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<CountryDataDefine> _CountryDataDefineDeserializeHandler;
    	static DeserializeHandler<CountryDataDefine> CountryDataDefineDeserializeHandler { get {
            if (_CountryDataDefineDeserializeHandler == null)
                _CountryDataDefineDeserializeHandler = new DeserializeHandler<CountryDataDefine>(Deserialize);
            return _CountryDataDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<DungonInfoDefine> _DungonInfoDefineDeserializeHandler;
    	static DeserializeHandler<DungonInfoDefine> DungonInfoDefineDeserializeHandler { get {
            if (_DungonInfoDefineDeserializeHandler == null)
                _DungonInfoDefineDeserializeHandler = new DeserializeHandler<DungonInfoDefine>(Deserialize);
            return _DungonInfoDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<DungonKindsDefine> _DungonKindsDefineDeserializeHandler;
    	static DeserializeHandler<DungonKindsDefine> DungonKindsDefineDeserializeHandler { get {
            if (_DungonKindsDefineDeserializeHandler == null)
                _DungonKindsDefineDeserializeHandler = new DeserializeHandler<DungonKindsDefine>(Deserialize);
            return _DungonKindsDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<DungonMapDefine> _DungonMapDefineDeserializeHandler;
    	static DeserializeHandler<DungonMapDefine> DungonMapDefineDeserializeHandler { get {
            if (_DungonMapDefineDeserializeHandler == null)
                _DungonMapDefineDeserializeHandler = new DeserializeHandler<DungonMapDefine>(Deserialize);
            return _DungonMapDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<FieldDataDefine> _FieldDataDefineDeserializeHandler;
    	static DeserializeHandler<FieldDataDefine> FieldDataDefineDeserializeHandler { get {
            if (_FieldDataDefineDeserializeHandler == null)
                _FieldDataDefineDeserializeHandler = new DeserializeHandler<FieldDataDefine>(Deserialize);
            return _FieldDataDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<FieldShapeDataDefine> _FieldShapeDataDefineDeserializeHandler;
    	static DeserializeHandler<FieldShapeDataDefine> FieldShapeDataDefineDeserializeHandler { get {
            if (_FieldShapeDataDefineDeserializeHandler == null)
                _FieldShapeDataDefineDeserializeHandler = new DeserializeHandler<FieldShapeDataDefine>(Deserialize);
            return _FieldShapeDataDefineDeserializeHandler;
    } } 
    	/// <summary>
    	/// GameConfig rows go through this handler the same way as every other table. Nothing
    	/// treats the config table specially during decoding.
    	/// </summary>
    	private static tabtoy.DeserializeHandler<GameConfigDefine> _GameConfigDefineDeserializeHandler;
    	static DeserializeHandler<GameConfigDefine> GameConfigDefineDeserializeHandler { get {
            if (_GameConfigDefineDeserializeHandler == null)
                _GameConfigDefineDeserializeHandler = new DeserializeHandler<GameConfigDefine>(Deserialize);
            return _GameConfigDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<GameMateDefine> _GameMateDefineDeserializeHandler;
    	static DeserializeHandler<GameMateDefine> GameMateDefineDeserializeHandler { get {
            if (_GameMateDefineDeserializeHandler == null)
                _GameMateDefineDeserializeHandler = new DeserializeHandler<GameMateDefine>(Deserialize);
            return _GameMateDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<LanguageDefine> _LanguageDefineDeserializeHandler;
    	static DeserializeHandler<LanguageDefine> LanguageDefineDeserializeHandler { get {
            if (_LanguageDefineDeserializeHandler == null)
                _LanguageDefineDeserializeHandler = new DeserializeHandler<LanguageDefine>(Deserialize);
            return _LanguageDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<LevelDefine> _LevelDefineDeserializeHandler;
    	static DeserializeHandler<LevelDefine> LevelDefineDeserializeHandler { get {
            if (_LevelDefineDeserializeHandler == null)
                _LevelDefineDeserializeHandler = new DeserializeHandler<LevelDefine>(Deserialize);
            return _LevelDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<MateEquipmentDefine> _MateEquipmentDefineDeserializeHandler;
    	static DeserializeHandler<MateEquipmentDefine> MateEquipmentDefineDeserializeHandler { get {
            if (_MateEquipmentDefineDeserializeHandler == null)
                _MateEquipmentDefineDeserializeHandler = new DeserializeHandler<MateEquipmentDefine>(Deserialize);
            return _MateEquipmentDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<PhysicPlayShapeDefine> _PhysicPlayShapeDefineDeserializeHandler;
    	static DeserializeHandler<PhysicPlayShapeDefine> PhysicPlayShapeDefineDeserializeHandler { get {
            if (_PhysicPlayShapeDefineDeserializeHandler == null)
                _PhysicPlayShapeDefineDeserializeHandler = new DeserializeHandler<PhysicPlayShapeDefine>(Deserialize);
            return _PhysicPlayShapeDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<RankingDataDefine> _RankingDataDefineDeserializeHandler;
    	static DeserializeHandler<RankingDataDefine> RankingDataDefineDeserializeHandler { get {
            if (_RankingDataDefineDeserializeHandler == null)
                _RankingDataDefineDeserializeHandler = new DeserializeHandler<RankingDataDefine>(Deserialize);
            return _RankingDataDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<RankRobotDefine> _RankRobotDefineDeserializeHandler;
    	static DeserializeHandler<RankRobotDefine> RankRobotDefineDeserializeHandler { get {
            if (_RankRobotDefineDeserializeHandler == null)
                _RankRobotDefineDeserializeHandler = new DeserializeHandler<RankRobotDefine>(Deserialize);
            return _RankRobotDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<RankRoundDefine> _RankRoundDefineDeserializeHandler;
    	static DeserializeHandler<RankRoundDefine> RankRoundDefineDeserializeHandler { get {
            if (_RankRoundDefineDeserializeHandler == null)
                _RankRoundDefineDeserializeHandler = new DeserializeHandler<RankRoundDefine>(Deserialize);
            return _RankRoundDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<RewardDatasDefine> _RewardDatasDefineDeserializeHandler;
    	static DeserializeHandler<RewardDatasDefine> RewardDatasDefineDeserializeHandler { get {
            if (_RewardDatasDefineDeserializeHandler == null)
                _RewardDatasDefineDeserializeHandler = new DeserializeHandler<RewardDatasDefine>(Deserialize);
            return _RewardDatasDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<RoundTargetDefine> _RoundTargetDefineDeserializeHandler;
    	static DeserializeHandler<RoundTargetDefine> RoundTargetDefineDeserializeHandler { get {
            if (_RoundTargetDefineDeserializeHandler == null)
                _RoundTargetDefineDeserializeHandler = new DeserializeHandler<RoundTargetDefine>(Deserialize);
            return _RoundTargetDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<SoundDefine> _SoundDefineDeserializeHandler;
    	static DeserializeHandler<SoundDefine> SoundDefineDeserializeHandler { get {
            if (_SoundDefineDeserializeHandler == null)
                _SoundDefineDeserializeHandler = new DeserializeHandler<SoundDefine>(Deserialize);
            return _SoundDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<TalentDefine> _TalentDefineDeserializeHandler;
    	static DeserializeHandler<TalentDefine> TalentDefineDeserializeHandler { get {
            if (_TalentDefineDeserializeHandler == null)
                _TalentDefineDeserializeHandler = new DeserializeHandler<TalentDefine>(Deserialize);
            return _TalentDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<TalentNumDefine> _TalentNumDefineDeserializeHandler;
    	static DeserializeHandler<TalentNumDefine> TalentNumDefineDeserializeHandler { get {
            if (_TalentNumDefineDeserializeHandler == null)
                _TalentNumDefineDeserializeHandler = new DeserializeHandler<TalentNumDefine>(Deserialize);
            return _TalentNumDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<TargetDataDefine> _TargetDataDefineDeserializeHandler;
    	static DeserializeHandler<TargetDataDefine> TargetDataDefineDeserializeHandler { get {
            if (_TargetDataDefineDeserializeHandler == null)
                _TargetDataDefineDeserializeHandler = new DeserializeHandler<TargetDataDefine>(Deserialize);
            return _TargetDataDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<TargetGroupDefine> _TargetGroupDefineDeserializeHandler;
    	static DeserializeHandler<TargetGroupDefine> TargetGroupDefineDeserializeHandler { get {
            if (_TargetGroupDefineDeserializeHandler == null)
                _TargetGroupDefineDeserializeHandler = new DeserializeHandler<TargetGroupDefine>(Deserialize);
            return _TargetGroupDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<TreasureBoxDefine> _TreasureBoxDefineDeserializeHandler;
    	static DeserializeHandler<TreasureBoxDefine> TreasureBoxDefineDeserializeHandler { get {
            if (_TreasureBoxDefineDeserializeHandler == null)
                _TreasureBoxDefineDeserializeHandler = new DeserializeHandler<TreasureBoxDefine>(Deserialize);
            return _TreasureBoxDefineDeserializeHandler;
    } } 
    	private static tabtoy.DeserializeHandler<WeaponDefine> _WeaponDefineDeserializeHandler;
    	static DeserializeHandler<WeaponDefine> WeaponDefineDeserializeHandler { get {
            if (_WeaponDefineDeserializeHandler == null)
                _WeaponDefineDeserializeHandler = new DeserializeHandler<WeaponDefine>(Deserialize);
            return _WeaponDefineDeserializeHandler;
    } } 
    	/// <summary>
    	/// Last of the cached handlers. Adding a table means adding a field and a property like
    	/// these, a case in Deserialize, an index loop, a getter and a list/dictionary pair in
    	/// Clear, all kept in step.
    	/// </summary>
    	private static tabtoy.DeserializeHandler<WeaponResDefine> _WeaponResDefineDeserializeHandler;
    	static DeserializeHandler<WeaponResDefine> WeaponResDefineDeserializeHandler { get {
            if (_WeaponResDefineDeserializeHandler == null)
                _WeaponResDefineDeserializeHandler = new DeserializeHandler<WeaponResDefine>(Deserialize);
            return _WeaponResDefineDeserializeHandler;
    } } 
    	
        /// <summary>
        /// Works in two phases. First it reads tags until ReadTag returns -1, sending each table
        /// tag to ReadStruct with the matching handler and appending the decoded row to its list.
        /// Rows of different tables may therefore arrive interleaved and still keep their relative
        /// order. Only then does it index every list, once each row's key has been fully read. ins
        /// must be fresh from the constructor or from Clear, because the Add calls throw on keys
        /// already present.
        /// </summary>
        public static void Deserialize(TableData ins, DataReader reader) {
            // -1 is the end marker. This initial value is overwritten before the first test.
            int tag = -1;
            // The assignment inside the condition reads a tag and tests it in one step. Any other
            // value, including one with no case below, keeps the loop going.
            while (-1 != (tag = reader.ReadTag())) {
                // In every case in this file, the bits above the low 16 match the reader used: 1
                // with ReadInt32, 5 with ReadFloat, 6 with ReadString and 9 with ReadStruct. The
                // low 16 bits number the fields in order. A tag with no case assigns nothing here.
                switch (tag) {
                    // 0x90000 is struct marker 9 with field 0, so each occurrence decodes one Arm
                    // row and appends it. A table with N rows shows this tag N times.
                    case 0x90000: ins.Arm.Add(reader.ReadStruct(ArmDefineDeserializeHandler)); break;
                    case 0x90001: ins.Arrow.Add(reader.ReadStruct(ArrowDefineDeserializeHandler)); break;
                    case 0x90002: ins.ChallengeData.Add(reader.ReadStruct(ChallengeDataDefineDeserializeHandler)); break;
                    case 0x90003: ins.CountryData.Add(reader.ReadStruct(CountryDataDefineDeserializeHandler)); break;
                    case 0x90004: ins.DungonInfo.Add(reader.ReadStruct(DungonInfoDefineDeserializeHandler)); break;
                    case 0x90005: ins.DungonKinds.Add(reader.ReadStruct(DungonKindsDefineDeserializeHandler)); break;
                    case 0x90006: ins.DungonMap.Add(reader.ReadStruct(DungonMapDefineDeserializeHandler)); break;
                    case 0x90007: ins.FieldData.Add(reader.ReadStruct(FieldDataDefineDeserializeHandler)); break;
                    case 0x90008: ins.FieldShapeData.Add(reader.ReadStruct(FieldShapeDataDefineDeserializeHandler)); break;
                    case 0x90009: ins.GameConfig.Add(reader.ReadStruct(GameConfigDefineDeserializeHandler)); break;
                    // 0x9000a is field 10 in hex, the eleventh table. The low parts run
                    // contiguously from 0x0 to 0x1b across these 28 cases, one per table.
                    case 0x9000a: ins.GameMate.Add(reader.ReadStruct(GameMateDefineDeserializeHandler)); break;
                    case 0x9000b: ins.Language.Add(reader.ReadStruct(LanguageDefineDeserializeHandler)); break;
                    case 0x9000c: ins.Level.Add(reader.ReadStruct(LevelDefineDeserializeHandler)); break;
                    case 0x9000d: ins.MateEquipment.Add(reader.ReadStruct(MateEquipmentDefineDeserializeHandler)); break;
                    case 0x9000e: ins.PhysicPlayShape.Add(reader.ReadStruct(PhysicPlayShapeDefineDeserializeHandler)); break;
                    case 0x9000f: ins.RankingData.Add(reader.ReadStruct(RankingDataDefineDeserializeHandler)); break;
                    case 0x90010: ins.RankRobot.Add(reader.ReadStruct(RankRobotDefineDeserializeHandler)); break;
                    case 0x90011: ins.RankRound.Add(reader.ReadStruct(RankRoundDefineDeserializeHandler)); break;
                    case 0x90012: ins.RewardDatas.Add(reader.ReadStruct(RewardDatasDefineDeserializeHandler)); break;
                    case 0x90013: ins.RoundTarget.Add(reader.ReadStruct(RoundTargetDefineDeserializeHandler)); break;
                    // Appends without checking the key. A duplicate Sound ID passes this step and
                    // fails only in the indexing phase below.
                    case 0x90014: ins.Sound.Add(reader.ReadStruct(SoundDefineDeserializeHandler)); break;
                    case 0x90015: ins.Talent.Add(reader.ReadStruct(TalentDefineDeserializeHandler)); break;
                    case 0x90016: ins.TalentNum.Add(reader.ReadStruct(TalentNumDefineDeserializeHandler)); break;
                    case 0x90017: ins.TargetData.Add(reader.ReadStruct(TargetDataDefineDeserializeHandler)); break;
                    case 0x90018: ins.TargetGroup.Add(reader.ReadStruct(TargetGroupDefineDeserializeHandler)); break;
                    case 0x90019: ins.TreasureBox.Add(reader.ReadStruct(TreasureBoxDefineDeserializeHandler)); break;
                    case 0x9001a: ins.Weapon.Add(reader.ReadStruct(WeaponDefineDeserializeHandler)); break;
                    case 0x9001b: ins.WeaponRes.Add(reader.ReadStruct(WeaponResDefineDeserializeHandler)); break;
                    // 0x6001c is string marker 6 with field 28, coming right after the last table.
                    // A second occurrence overwrites the first.
                    case 0x6001c: ins._BuildID = reader.ReadString(); break;
                }
            }
            // Dictionary.Add throws ArgumentException on a repeated key, so two Arm rows with the
            // same ID abort the load here. That leaves this index partly filled, later ones empty,
            // and the lists complete. Example: IDs 1, 2, 2 add 1 and 2, then throw on the second
            // 2.
            foreach (var e in ins.Arm) ins._ArmByID.Add(e.ID, e);
            foreach (var e in ins.Arrow) ins._ArrowByID.Add(e.ID, e);
            foreach (var e in ins.ChallengeData) ins._ChallengeDataByID.Add(e.ID, e);
            // Keyed by id for this table. The field used here must match the one the getter looks
            // up, or every lookup misses.
            foreach (var e in ins.CountryData) ins._CountryDataByid.Add(e.id, e);
            foreach (var e in ins.DungonInfo) ins._DungonInfoByID.Add(e.ID, e);
            foreach (var e in ins.DungonKinds) ins._DungonKindsByID.Add(e.ID, e);
            foreach (var e in ins.DungonMap) ins._DungonMapByID.Add(e.ID, e);
            foreach (var e in ins.FieldData) ins._FieldDataByID.Add(e.ID, e);
            foreach (var e in ins.FieldShapeData) ins._FieldShapeDataByID.Add(e.ID, e);
            // Any repeated id among GameConfig rows stops the remaining indexes, from GameMate
            // onward, from being built.
            foreach (var e in ins.GameConfig) ins._GameConfigByid.Add(e.id, e);
            foreach (var e in ins.GameMate) ins._GameMateByID.Add(e.ID, e);
            foreach (var e in ins.Language) ins._LanguageByid.Add(e.id, e);
            foreach (var e in ins.Level) ins._LevelByID.Add(e.ID, e);
            foreach (var e in ins.MateEquipment) ins._MateEquipmentByID.Add(e.ID, e);
            foreach (var e in ins.PhysicPlayShape) ins._PhysicPlayShapeByID.Add(e.ID, e);
            foreach (var e in ins.RankingData) ins._RankingDataByID.Add(e.ID, e);
            foreach (var e in ins.RankRobot) ins._RankRobotByid.Add(e.id, e);
            foreach (var e in ins.RankRound) ins._RankRoundByid.Add(e.id, e);
            foreach (var e in ins.RewardDatas) ins._RewardDatasByID.Add(e.ID, e);
            foreach (var e in ins.RoundTarget) ins._RoundTargetByID.Add(e.ID, e);
            foreach (var e in ins.Sound) ins._SoundByID.Add(e.ID, e);
            foreach (var e in ins.Talent) ins._TalentByID.Add(e.ID, e);
            foreach (var e in ins.TalentNum) ins._TalentNumByID.Add(e.ID, e);
            foreach (var e in ins.TargetData) ins._TargetDataByID.Add(e.ID, e);
            foreach (var e in ins.TargetGroup) ins._TargetGroupByID.Add(e.ID, e);
            foreach (var e in ins.TreasureBox) ins._TreasureBoxByid.Add(e.id, e);
            foreach (var e in ins.Weapon) ins._WeaponByid.Add(e.id, e);
            // Last index. Once it completes, every getter reflects the loaded lists.
            foreach (var e in ins.WeaponRes) ins._WeaponResByid.Add(e.id, e);
        }
    	
        /// <summary>
        /// Fills an ArmDefine supplied by ReadStruct by reading tag and value pairs until -1. A
        /// field whose tag never appears keeps whatever value the instance already had. A repeated
        /// tag overwrites the earlier value, so the last one wins.
        /// </summary>
        public static void Deserialize(ArmDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    // This is the key later used by _ArmByID. A row that lacks this tag is indexed
                    // under the field's existing value.
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.prefabName = reader.ReadString(); break;
                    case 0x60002: ins.weaponAttachNode = reader.ReadString(); break;
                    // ReadList receives the element reader as a method group, so the items are
                    // decoded as strings. The tag's marker 6 is the same as for a single string,
                    // so the tag alone does not tell a list from a scalar; only this case does.
                    case 0x60003: ins.knifeAttachNode = reader.ReadList(reader.ReadString); break;
                    case 0x10004: ins.ghostShadow = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Same loop as the Arm decoder. partOfWeaponType and rotate come back as raw integers,
        /// with no conversion here.
        /// </summary>
        public static void Deserialize(ArrowDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.prefabName = reader.ReadString(); break;
                    case 0x10002: ins.partOfWeaponType = reader.ReadInt32(); break;
                    case 0x60003: ins.hitEffect = reader.ReadString(); break;
                    case 0x10004: ins.rotate = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Reads ID plus integer and string columns. Condition is an integer list whose length is
        /// whatever the stream provides, and no case here handles field index 7.
        /// </summary>
        public static void Deserialize(ChallengeDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.FieldID = reader.ReadInt32(); break;
                    case 0x10002: ins.DecStaminaCnt = reader.ReadInt32(); break;
                    case 0x10003: ins.ConstraintType = reader.ReadInt32(); break;
                    case 0x10004: ins.ConstraintValue = reader.ReadInt32(); break;
                    case 0x10005: ins.Condition = reader.ReadList(reader.ReadInt32); break;
                    case 0x10006: ins.Reward_ID_1 = reader.ReadInt32(); break;
                    case 0x10008: ins.level = reader.ReadInt32(); break;
                    case 0x60009: ins.cnName = reader.ReadString(); break;
                    case 0x6000a: ins.key = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// Three columns: the integer id used as the key and two strings stored as read.
        /// </summary>
        public static void Deserialize(CountryDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x60001: ins.CountryCode = reader.ReadString(); break;
                    case 0x60002: ins.CountyName = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// openNumber, brokenNumber and seeNumber are integer lists. posX, posY and posZ are read
        /// as three separate floats rather than as one list.
        /// </summary>
        public static void Deserialize(DungonInfoDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.openNumber = reader.ReadList(reader.ReadInt32); break;
                    case 0x10002: ins.brokenNumber = reader.ReadList(reader.ReadInt32); break;
                    case 0x10003: ins.seeNumber = reader.ReadList(reader.ReadInt32); break;
                    case 0x50004: ins.posX = reader.ReadFloat(); break;
                    case 0x50005: ins.posY = reader.ReadFloat(); break;
                    case 0x50006: ins.posZ = reader.ReadFloat(); break;
                    case 0x10007: ins.rowNum = reader.ReadInt32(); break;
                    case 0x10008: ins.sort = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Mixes integer columns with integer and string lists. gunAwards and equipAwards stay as
        /// raw strings, and none of their content is parsed here.
        /// </summary>
        public static void Deserialize(DungonKindsDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.dungonType = reader.ReadInt32(); break;
                    case 0x10002: ins.bossBox = reader.ReadInt32(); break;
                    case 0x10003: ins.dungonLevels = reader.ReadList(reader.ReadInt32); break;
                    case 0x60004: ins.gunAwards = reader.ReadList(reader.ReadString); break;
                    case 0x60005: ins.equipAwards = reader.ReadList(reader.ReadString); break;
                    case 0x10006: ins.talentAward = reader.ReadInt32(); break;
                    case 0x10007: ins.fixedGoldAward = reader.ReadInt32(); break;
                    case 0x10008: ins.Num = reader.ReadInt32(); break;
                    case 0x10009: ins.Layer = reader.ReadInt32(); break;
                    case 0x1000a: ins.dungonCategory = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// mapContent arrives as a flat integer list, and any structure inside it is left to
        /// callers. backgroundHeight is a plain integer.
        /// </summary>
        public static void Deserialize(DungonMapDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.mapContent = reader.ReadList(reader.ReadInt32); break;
                    case 0x10002: ins.backgroundHeight = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// DefaultPlayerPos is an integer list. FieldShapeID is stored as read and is not checked
        /// against the FieldShapeData table.
        /// </summary>
        public static void Deserialize(FieldDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.RoundFactorGroupID = reader.ReadInt32(); break;
                    case 0x10002: ins.FieldShapeID = reader.ReadInt32(); break;
                    case 0x10003: ins.DefaultPlayerPos = reader.ReadList(reader.ReadInt32); break;
                    case 0x60004: ins.Mark = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// ResourceName, EnvSoundName and EnvParticleName are single strings, and AttendAnim is a
        /// string list. LoadMethod is an integer stored without validation.
        /// </summary>
        public static void Deserialize(FieldShapeDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.ResourceName = reader.ReadString(); break;
                    case 0x60002: ins.EnvSoundName = reader.ReadString(); break;
                    case 0x60003: ins.EnvParticleName = reader.ReadString(); break;
                    case 0x60004: ins.AttendAnim = reader.ReadList(reader.ReadString); break;
                    case 0x10005: ins.LoadMethod = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Almost every column is a float or a float list. ShotgunShrapnels, with marker 1 in tag
        /// 0x1000f, is the one integer besides id. The float lists are stored whole, and their
        /// lengths are not checked.
        /// </summary>
        public static void Deserialize(GameConfigDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x50001: ins.CrosshairPosition = reader.ReadList(reader.ReadFloat); break;
                    case 0x50002: ins.CrosshairRotation = reader.ReadList(reader.ReadFloat); break;
                    case 0x50003: ins.CrosshairScale = reader.ReadList(reader.ReadFloat); break;
                    case 0x50004: ins.CameraHorizontalFreeRange = reader.ReadList(reader.ReadFloat); break;
                    case 0x50005: ins.CameraVerticalFreeRange = reader.ReadList(reader.ReadFloat); break;
                    case 0x50006: ins.HumanHorizontalFreeArea = reader.ReadList(reader.ReadFloat); break;
                    case 0x50007: ins.HumanVerticalFreeArea = reader.ReadList(reader.ReadFloat); break;
                    case 0x50008: ins.EyeCamReadyFOV = reader.ReadFloat(); break;
                    case 0x50009: ins.EyeCamReadyPosZ = reader.ReadFloat(); break;
                    case 0x5000a: ins.HumanRotRatio = reader.ReadList(reader.ReadFloat); break;
                    case 0x5000b: ins.BulletFlyRatio = reader.ReadFloat(); break;
                    case 0x5000c: ins.ShootingPreparationSpeed = reader.ReadFloat(); break;
                    case 0x5000d: ins.ShootingFocusDelay = reader.ReadFloat(); break;
                    case 0x5000e: ins.ShootingFocusDuration = reader.ReadFloat(); break;
                    case 0x1000f: ins.ShotgunShrapnels = reader.ReadInt32(); break;
                    case 0x50010: ins.ShotgunRange = reader.ReadFloat(); break;
                    case 0x50011: ins.ShotgunSensitivity = reader.ReadFloat(); break;
                    case 0x50012: ins.CsGunSensitivity = reader.ReadFloat(); break;
                }
            }
        }
    	
        /// <summary>
        /// equipments is an integer list and skillResult a float. The string columns, including
        /// name and skillDescription, are stored exactly as read.
        /// </summary>
        public static void Deserialize(GameMateDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.name = reader.ReadString(); break;
                    case 0x10002: ins.orderNum = reader.ReadInt32(); break;
                    case 0x10003: ins.mateSkillType = reader.ReadInt32(); break;
                    case 0x50004: ins.skillResult = reader.ReadFloat(); break;
                    case 0x60005: ins.iconName = reader.ReadString(); break;
                    case 0x10006: ins.equipments = reader.ReadList(reader.ReadInt32); break;
                    case 0x60007: ins.skillDescription = reader.ReadString(); break;
                    case 0x60008: ins.resourceName = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// After the id, tags 0x60001 through 0x6001b map 27 string columns one to one. A column
        /// missing from the stream is left untouched on the row.
        /// </summary>
        public static void Deserialize(LanguageDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x60001: ins.cnzh = reader.ReadString(); break;
                    case 0x60002: ins.en = reader.ReadString(); break;
                    case 0x60003: ins.ar = reader.ReadString(); break;
                    case 0x60004: ins.pl = reader.ReadString(); break;
                    case 0x60005: ins.de = reader.ReadString(); break;
                    case 0x60006: ins.cntw = reader.ReadString(); break;
                    case 0x60007: ins.ru = reader.ReadString(); break;
                    case 0x60008: ins.kr = reader.ReadString(); break;
                    case 0x60009: ins.jp = reader.ReadString(); break;
                    case 0x6000a: ins.fr = reader.ReadString(); break;
                    case 0x6000b: ins.fil = reader.ReadString(); break;
                    case 0x6000c: ins.fi = reader.ReadString(); break;
                    case 0x6000d: ins.nl = reader.ReadString(); break;
                    case 0x6000e: ins.ro = reader.ReadString(); break;
                    case 0x6000f: ins.my = reader.ReadString(); break;
                    case 0x60010: ins.no = reader.ReadString(); break;
                    case 0x60011: ins.br = reader.ReadString(); break;
                    case 0x60012: ins.pt = reader.ReadString(); break;
                    case 0x60013: ins.se = reader.ReadString(); break;
                    case 0x60014: ins.sk = reader.ReadString(); break;
                    case 0x60015: ins.th = reader.ReadString(); break;
                    case 0x60016: ins.tr = reader.ReadString(); break;
                    case 0x60017: ins.es = reader.ReadString(); break;
                    case 0x60018: ins.hu = reader.ReadString(); break;
                    case 0x60019: ins.it = reader.ReadString(); break;
                    case 0x6001a: ins.idn = reader.ReadString(); break;
                    case 0x6001b: ins.vi = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// The largest decoder, with 43 contiguous cases numbered 0 through 0x2a and mixing
        /// integers, floats, strings and lists. roundTargetIds, timeTargetPrice and rewardedItems
        /// are single strings, not lists, so any inner structure they carry is not parsed here.
        /// </summary>
        public static void Deserialize(LevelDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.coinsStar1 = reader.ReadInt32(); break;
                    case 0x10002: ins.coinsStar2 = reader.ReadInt32(); break;
                    case 0x10003: ins.coinsStar3 = reader.ReadInt32(); break;
                    case 0x10004: ins.coinsBullet = reader.ReadInt32(); break;
                    case 0x10005: ins.coinsCombo = reader.ReadInt32(); break;
                    case 0x10006: ins.fittedWeapon = reader.ReadInt32(); break;
                    case 0x60007: ins.roundTargetIds = reader.ReadString(); break;
                    case 0x60008: ins.timeTargetPrice = reader.ReadString(); break;
                    case 0x60009: ins.rewardedItems = reader.ReadString(); break;
                    case 0x1000a: ins.crownPower = reader.ReadInt32(); break;
                    // The position, rotation and offset triples are each read as three separate
                    // floats. That differs from initAngleRot and the GameConfig columns, which
                    // arrive as float lists.
                    case 0x5000b: ins.posX = reader.ReadFloat(); break;
                    case 0x5000c: ins.posY = reader.ReadFloat(); break;
                    case 0x5000d: ins.posZ = reader.ReadFloat(); break;
                    case 0x5000e: ins.rotX = reader.ReadFloat(); break;
                    case 0x5000f: ins.rotY = reader.ReadFloat(); break;
                    case 0x50010: ins.rotZ = reader.ReadFloat(); break;
                    case 0x10011: ins.gameType = reader.ReadInt32(); break;
                    case 0x10012: ins.realID = reader.ReadInt32(); break;
                    case 0x50013: ins.offsetX = reader.ReadFloat(); break;
                    case 0x50014: ins.offsetY = reader.ReadFloat(); break;
                    case 0x50015: ins.offsetZ = reader.ReadFloat(); break;
                    case 0x60016: ins.attendAnims = reader.ReadList(reader.ReadString); break;
                    case 0x10017: ins.fov = reader.ReadInt32(); break;
                    case 0x50018: ins.shadowPlane = reader.ReadFloat(); break;
                    case 0x50019: ins.windMin = reader.ReadFloat(); break;
                    case 0x5001a: ins.windMax = reader.ReadFloat(); break;
                    case 0x1001b: ins.windChange = reader.ReadInt32(); break;
                    case 0x1001c: ins.dungonCondition = reader.ReadInt32(); break;
                    case 0x6001d: ins.dungonBattleRewards = reader.ReadList(reader.ReadString); break;
                    // A float list of whatever length the stream holds. Unlike rotX to rotZ, it is
                    // not split into named components.
                    case 0x5001e: ins.initAngleRot = reader.ReadList(reader.ReadFloat); break;
                    case 0x6001f: ins.openRigiBody = reader.ReadList(reader.ReadString); break;
                    case 0x60020: ins.moveRigiBody = reader.ReadList(reader.ReadString); break;
                    case 0x60021: ins.collectFruit = reader.ReadList(reader.ReadString); break;
                    case 0x10022: ins.KillReward = reader.ReadInt32(); break;
                    // GoldLevel and GoldLevelCon are read as two independent integer lists.
                    // Nothing here checks that they have the same length.
                    case 0x10023: ins.GoldLevel = reader.ReadList(reader.ReadInt32); break;
                    case 0x10024: ins.GoldLevelCon = reader.ReadList(reader.ReadInt32); break;
                    case 0x10025: ins.DungonKind = reader.ReadInt32(); break;
                    case 0x10026: ins.Fixnum = reader.ReadList(reader.ReadInt32); break;
                    case 0x10027: ins.Item = reader.ReadList(reader.ReadInt32); break;
                    case 0x10028: ins.LevelType = reader.ReadInt32(); break;
                    case 0x10029: ins.TargetScore = reader.ReadInt32(); break;
                    case 0x6002a: ins.LevelAtlas = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// maxFragmentCount and rewardFragmentCount are separate integer columns, and no relation
        /// between them is enforced here.
        /// </summary>
        public static void Deserialize(MateEquipmentDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.equipMatName = reader.ReadString(); break;
                    case 0x10002: ins.maxFragmentCount = reader.ReadInt32(); break;
                    case 0x60003: ins.iconName = reader.ReadString(); break;
                    case 0x60004: ins.name = reader.ReadString(); break;
                    case 0x10005: ins.orderNum = reader.ReadInt32(); break;
                    case 0x10006: ins.rewardFragmentCount = reader.ReadInt32(); break;
                    case 0x60007: ins.originDescription = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// targetIDs is an integer list stored as read. Its entries are not checked against
        /// TargetData.
        /// </summary>
        public static void Deserialize(PhysicPlayShapeDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.targetIDs = reader.ReadList(reader.ReadInt32); break;
                    case 0x60002: ins.openRigiBody = reader.ReadList(reader.ReadString); break;
                }
            }
        }
    	
        /// <summary>
        /// Only the key and one integer list. LeaderboardLevels is kept whole, in stream order.
        /// </summary>
        public static void Deserialize(RankingDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.LeaderboardLevels = reader.ReadList(reader.ReadInt32); break;
                }
            }
        }
    	
        /// <summary>
        /// robotSerNum and robotCountry are strings, while robotstep, stepCount, periodNum and
        /// baseTime are integers. No arithmetic is done on any of them here.
        /// </summary>
        public static void Deserialize(RankRobotDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x60001: ins.robotName = reader.ReadString(); break;
                    case 0x60002: ins.robotSerNum = reader.ReadString(); break;
                    case 0x60003: ins.robotCountry = reader.ReadString(); break;
                    case 0x10004: ins.robotstep = reader.ReadInt32(); break;
                    case 0x10005: ins.stepCount = reader.ReadInt32(); break;
                    case 0x10006: ins.periodNum = reader.ReadInt32(); break;
                    case 0x10007: ins.baseTime = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// roundMin and roundMax are read independently, with no ordering check. The six
        /// rankTimeLimit columns are separate integer lists with tags 0x10003 through 0x10008.
        /// </summary>
        public static void Deserialize(RankRoundDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x10001: ins.roundMin = reader.ReadInt32(); break;
                    case 0x10002: ins.roundMax = reader.ReadInt32(); break;
                    case 0x10003: ins.rankTimeLimit1 = reader.ReadList(reader.ReadInt32); break;
                    case 0x10004: ins.rankTimeLimit2 = reader.ReadList(reader.ReadInt32); break;
                    case 0x10005: ins.rankTimeLimit3 = reader.ReadList(reader.ReadInt32); break;
                    case 0x10006: ins.rankTimeLimit4 = reader.ReadList(reader.ReadInt32); break;
                    case 0x10007: ins.rankTimeLimit5 = reader.ReadList(reader.ReadInt32); break;
                    case 0x10008: ins.rankTimeLimit6 = reader.ReadList(reader.ReadInt32); break;
                }
            }
        }
    	
        /// <summary>
        /// Keyed by ID, with RewardID as a separate integer column. Several rows can therefore
        /// share a RewardID without clashing in the index.
        /// </summary>
        public static void Deserialize(RewardDatasDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.RewardID = reader.ReadInt32(); break;
                    case 0x60002: ins.Name = reader.ReadString(); break;
                    case 0x10003: ins.RewardType = reader.ReadInt32(); break;
                    case 0x10004: ins.RewardCount = reader.ReadInt32(); break;
                    case 0x60005: ins.RewardIcon = reader.ReadString(); break;
                    case 0x10006: ins.RewardWeights = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// targetIds is one string, not a list, so any separation inside it is not interpreted
        /// here.
        /// </summary>
        public static void Deserialize(RoundTargetDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.targetIds = reader.ReadString(); break;
                }
            }
        }
    	
        /// <summary>
        /// Three columns: the key, a name string and an integer vol.
        /// </summary>
        public static void Deserialize(SoundDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.name = reader.ReadString(); break;
                    case 0x10002: ins.vol = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// talentName and talentInfo are strings. talentType, increaseParam and maxLevel are
        /// integers stored without range checks.
        /// </summary>
        public static void Deserialize(TalentDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.talentName = reader.ReadString(); break;
                    case 0x60002: ins.talentInfo = reader.ReadString(); break;
                    case 0x10003: ins.talentType = reader.ReadInt32(); break;
                    case 0x10004: ins.increaseParam = reader.ReadInt32(); break;
                    case 0x10005: ins.maxLevel = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// drawMinCount and drawMaxCount are read independently. skillRates is a string list and is
        /// not converted to numbers here.
        /// </summary>
        public static void Deserialize(TalentNumDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.drawMinCount = reader.ReadInt32(); break;
                    case 0x10002: ins.drawMaxCount = reader.ReadInt32(); break;
                    case 0x10003: ins.costPoint = reader.ReadInt32(); break;
                    case 0x60004: ins.skillRates = reader.ReadList(reader.ReadString); break;
                }
            }
        }
    	
        /// <summary>
        /// 17 contiguous cases, tags 0 through 0x10. ReID is an integer distinct from ID and is not
        /// the index key. TargetPos and TargetRot are float lists rather than separate components.
        /// </summary>
        public static void Deserialize(TargetDataDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x60001: ins.ResourceName = reader.ReadString(); break;
                    case 0x10002: ins.Life = reader.ReadInt32(); break;
                    case 0x60003: ins.CtrlAniFileName = reader.ReadString(); break;
                    case 0x10004: ins.Attrib = reader.ReadInt32(); break;
                    case 0x50005: ins.CtrlAniStartDelay = reader.ReadFloat(); break;
                    case 0x60006: ins.Child = reader.ReadString(); break;
                    case 0x60007: ins.cNode = reader.ReadString(); break;
                    case 0x10008: ins.Material = reader.ReadInt32(); break;
                    case 0x60009: ins.Hit = reader.ReadString(); break;
                    case 0x6000a: ins.Death = reader.ReadString(); break;
                    case 0x5000b: ins.CtrlAniSpeed = reader.ReadFloat(); break;
                    case 0x5000c: ins.Scale = reader.ReadFloat(); break;
                    case 0x1000d: ins.DieRule = reader.ReadInt32(); break;
                    case 0x1000e: ins.ReID = reader.ReadInt32(); break;
                    case 0x5000f: ins.TargetPos = reader.ReadList(reader.ReadFloat); break;
                    case 0x50010: ins.TargetRot = reader.ReadList(reader.ReadFloat); break;
                }
            }
        }
    	
        /// <summary>
        /// Each row pairs a GroupID with a TargetID. Because the index uses ID, many rows may share
        /// a GroupID.
        /// </summary>
        public static void Deserialize(TargetGroupDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.ID = reader.ReadInt32(); break;
                    case 0x10001: ins.GroupID = reader.ReadInt32(); break;
                    case 0x10002: ins.TargetID = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Keyed by id. The three exchangeCount and three fragmentCount columns are six separate
        /// integers rather than lists.
        /// </summary>
        public static void Deserialize(TreasureBoxDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x10001: ins.exchangeType = reader.ReadInt32(); break;
                    case 0x10002: ins.exchangeCount1 = reader.ReadInt32(); break;
                    case 0x10003: ins.exchangeCount2 = reader.ReadInt32(); break;
                    case 0x10004: ins.exchangeCount3 = reader.ReadInt32(); break;
                    case 0x10005: ins.oldexchanageCount = reader.ReadInt32(); break;
                    case 0x10006: ins.fragmentCount1 = reader.ReadInt32(); break;
                    case 0x10007: ins.fragmentCount2 = reader.ReadInt32(); break;
                    case 0x10008: ins.fragmentCount3 = reader.ReadInt32(); break;
                    case 0x10009: ins.gunID = reader.ReadInt32(); break;
                    case 0x1000a: ins.orderIndex = reader.ReadInt32(); break;
                    case 0x1000b: ins.treasureDropType = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// 40 contiguous cases, tags 0 through 0x27. displayBulletSpeed and displayScopeFOV are
        /// integers, while bulletFlySpeed and scopeFOV are floats, so the paired columns differ in
        /// type.
        /// </summary>
        public static void Deserialize(WeaponDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x10001: ins.originalId = reader.ReadInt32(); break;
                    case 0x60002: ins.name = reader.ReadString(); break;
                    case 0x10003: ins.price = reader.ReadInt32(); break;
                    case 0x60004: ins.srcName = reader.ReadString(); break;
                    case 0x60005: ins.skin = reader.ReadString(); break;
                    case 0x50006: ins.shootingPreparationRatio = reader.ReadFloat(); break;
                    case 0x50007: ins.bulletFlySpeed = reader.ReadFloat(); break;
                    case 0x50008: ins.eyeCamReadyFOV = reader.ReadFloat(); break;
                    case 0x50009: ins.eyeCamReadyPosZ = reader.ReadFloat(); break;
                    case 0x5000a: ins.scopeFOV = reader.ReadFloat(); break;
                    // Read as an integer, not a bool. Whatever values mark it true or false are
                    // left to callers.
                    case 0x1000b: ins.isCommon = reader.ReadInt32(); break;
                    case 0x1000c: ins.grade = reader.ReadInt32(); break;
                    case 0x1000d: ins.unlockLevel = reader.ReadInt32(); break;
                    case 0x5000e: ins.displayPrepareSpeed = reader.ReadFloat(); break;
                    case 0x1000f: ins.displayBulletSpeed = reader.ReadInt32(); break;
                    case 0x10010: ins.displayScopeFOV = reader.ReadInt32(); break;
                    case 0x10011: ins.weaponType = reader.ReadInt32(); break;
                    case 0x10012: ins.currentcyType = reader.ReadInt32(); break;
                    case 0x10013: ins.clipCapcity = reader.ReadInt32(); break;
                    case 0x10014: ins.orderNum = reader.ReadInt32(); break;
                    case 0x10015: ins.rewardFragmentCount = reader.ReadInt32(); break;
                    case 0x10016: ins.maxFragmentCount = reader.ReadInt32(); break;
                    case 0x10017: ins.properties = reader.ReadList(reader.ReadInt32); break;
                    case 0x10018: ins.attack = reader.ReadInt32(); break;
                    case 0x50019: ins.speed = reader.ReadFloat(); break;
                    case 0x1001a: ins.clip = reader.ReadInt32(); break;
                    case 0x5001b: ins.reload = reader.ReadFloat(); break;
                    case 0x1001c: ins.bulletLimit = reader.ReadInt32(); break;
                    case 0x5001d: ins.restoreSpeed = reader.ReadFloat(); break;
                    case 0x1001e: ins.weaponKind = reader.ReadInt32(); break;
                    case 0x1001f: ins.armID = reader.ReadInt32(); break;
                    case 0x10020: ins.weaponResID = reader.ReadInt32(); break;
                    case 0x10021: ins.baseArrowID = reader.ReadInt32(); break;
                    case 0x60022: ins.crosshair = reader.ReadString(); break;
                    // weaponPos and weaponRotate are float lists of whatever length the stream
                    // holds. DungonProb, a few lines down, is an integer list.
                    case 0x50023: ins.weaponPos = reader.ReadList(reader.ReadFloat); break;
                    case 0x50024: ins.weaponRotate = reader.ReadList(reader.ReadFloat); break;
                    case 0x10025: ins.DungonProb = reader.ReadList(reader.ReadInt32); break;
                    case 0x10026: ins.ExPrice = reader.ReadInt32(); break;
                    case 0x10027: ins.ExFragment = reader.ReadInt32(); break;
                }
            }
        }
    	
        /// <summary>
        /// Five columns, keyed by lowercase id. weaponMountPos and weaponMountRot are float lists.
        /// </summary>
        public static void Deserialize(WeaponResDefine ins, DataReader reader) {
            int tag = -1;
            while (-1 != (tag = reader.ReadTag())) {
                switch (tag) {
                    case 0x10000: ins.id = reader.ReadInt32(); break;
                    case 0x60001: ins.prefabName = reader.ReadString(); break;
                    case 0x60002: ins.arrowAttachNode = reader.ReadString(); break;
                    case 0x50003: ins.weaponMountPos = reader.ReadList(reader.ReadFloat); break;
                    case 0x50004: ins.weaponMountRot = reader.ReadList(reader.ReadFloat); break;
                }
            }
        }
    	
        /// <summary>
        /// Assigns new lists and dictionaries instead of emptying the old ones, so any list a
        /// caller still holds keeps the previous rows and is no longer linked to this instance.
        /// Each list is replaced together with its dictionary, so the two stay in step.
        /// </summary>
        public void Clear() {
            // Each table gets its pair here. A table whose list is added to Deserialize but not to
            // this method would be null and throw on its first Add.
            Arm = new List<ArmDefine>();
            _ArmByID = new Dictionary<int, ArmDefine>();
            Arrow = new List<ArrowDefine>();
            _ArrowByID = new Dictionary<int, ArrowDefine>();
            ChallengeData = new List<ChallengeDataDefine>();
            _ChallengeDataByID = new Dictionary<int, ChallengeDataDefine>();
            CountryData = new List<CountryDataDefine>();
            _CountryDataByid = new Dictionary<int, CountryDataDefine>();
            DungonInfo = new List<DungonInfoDefine>();
            _DungonInfoByID = new Dictionary<int, DungonInfoDefine>();
            DungonKinds = new List<DungonKindsDefine>();
            _DungonKindsByID = new Dictionary<int, DungonKindsDefine>();
            DungonMap = new List<DungonMapDefine>();
            _DungonMapByID = new Dictionary<int, DungonMapDefine>();
            FieldData = new List<FieldDataDefine>();
            _FieldDataByID = new Dictionary<int, FieldDataDefine>();
            FieldShapeData = new List<FieldShapeDataDefine>();
            _FieldShapeDataByID = new Dictionary<int, FieldShapeDataDefine>();
            GameConfig = new List<GameConfigDefine>();
            _GameConfigByid = new Dictionary<int, GameConfigDefine>();
            GameMate = new List<GameMateDefine>();
            _GameMateByID = new Dictionary<int, GameMateDefine>();
            Language = new List<LanguageDefine>();
            _LanguageByid = new Dictionary<int, LanguageDefine>();
            Level = new List<LevelDefine>();
            _LevelByID = new Dictionary<int, LevelDefine>();
            MateEquipment = new List<MateEquipmentDefine>();
            _MateEquipmentByID = new Dictionary<int, MateEquipmentDefine>();
            PhysicPlayShape = new List<PhysicPlayShapeDefine>();
            _PhysicPlayShapeByID = new Dictionary<int, PhysicPlayShapeDefine>();
            RankingData = new List<RankingDataDefine>();
            _RankingDataByID = new Dictionary<int, RankingDataDefine>();
            RankRobot = new List<RankRobotDefine>();
            _RankRobotByid = new Dictionary<int, RankRobotDefine>();
            RankRound = new List<RankRoundDefine>();
            _RankRoundByid = new Dictionary<int, RankRoundDefine>();
            RewardDatas = new List<RewardDatasDefine>();
            _RewardDatasByID = new Dictionary<int, RewardDatasDefine>();
            RoundTarget = new List<RoundTargetDefine>();
            _RoundTargetByID = new Dictionary<int, RoundTargetDefine>();
            Sound = new List<SoundDefine>();
            _SoundByID = new Dictionary<int, SoundDefine>();
            Talent = new List<TalentDefine>();
            _TalentByID = new Dictionary<int, TalentDefine>();
            TalentNum = new List<TalentNumDefine>();
            _TalentNumByID = new Dictionary<int, TalentNumDefine>();
            TargetData = new List<TargetDataDefine>();
            _TargetDataByID = new Dictionary<int, TargetDataDefine>();
            TargetGroup = new List<TargetGroupDefine>();
            _TargetGroupByID = new Dictionary<int, TargetGroupDefine>();
            TreasureBox = new List<TreasureBoxDefine>();
            _TreasureBoxByid = new Dictionary<int, TreasureBoxDefine>();
            Weapon = new List<WeaponDefine>();
            _WeaponByid = new Dictionary<int, WeaponDefine>();
            WeaponRes = new List<WeaponResDefine>();
            _WeaponResByid = new Dictionary<int, WeaponResDefine>();
            // Puts the build ID back to null, so GetBuildID reports no build until the next load.
            // The static handlers are left as they are, since they hold no row data.
            _BuildID = null;
        }
    }
}
