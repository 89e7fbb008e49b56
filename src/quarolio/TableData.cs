using System.Collections.Generic;
using tabtoy;
namespace quarolio {
	/// <summary>
	/// Holds one exported table per row type, each as a public list paired with a private
	/// dictionary keyed by int, plus static tabtoy deserialize handlers and a Deserialize overload
	/// per type.
	/// </summary>
	public class TableData {
    	/// <summary>
    	/// Every table is kept twice: the public list holds the rows, and the private dictionary
    	/// with the same table name is keyed by an int identifier. Change the list and the
    	/// dictionary together so the two stay paired.
    	/// </summary>
    	private Dictionary<int, ArmDefine> _ArmByID;
        public List<ArmDefine> Arm;
    	private Dictionary<int, ArrowDefine> _ArrowByID;
        public List<ArrowDefine> Arrow;
    	private Dictionary<int, ChallengeDataDefine> _ChallengeDataByID;
        public List<ChallengeDataDefine> ChallengeData;
    	/// <summary>
    	/// The key suffix is spelled "Byid" for some tables and "ByID" for others. The dictionary,
    	/// its Get method and that method's parameter all use the same spelling, so a rename must
    	/// cover all three.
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
    	/// Each lookup takes an int identifier and an optional row of the same type, which defaults
    	/// to null.
    	/// </summary>
    	public ArmDefine GetArmByID(int ID, ArmDefine def = null) {
            return null;
        }
        
        public ArrowDefine GetArrowByID(int ID, ArrowDefine def = null) {
            return null;
        }
        
        public ChallengeDataDefine GetChallengeDataByID(int ID, ChallengeDataDefine def = null) {
            return null;
        }
        
        public CountryDataDefine GetCountryDataByid(int id, CountryDataDefine def = null) {
            return null;
        }
        
        public DungonInfoDefine GetDungonInfoByID(int ID, DungonInfoDefine def = null) {
            return null;
        }
        
        public DungonKindsDefine GetDungonKindsByID(int ID, DungonKindsDefine def = null) {
            return null;
        }
        
        public DungonMapDefine GetDungonMapByID(int ID, DungonMapDefine def = null) {
            return null;
        }
        
        public FieldDataDefine GetFieldDataByID(int ID, FieldDataDefine def = null) {
            return null;
        }
        
        public FieldShapeDataDefine GetFieldShapeDataByID(int ID, FieldShapeDataDefine def = null) {
            return null;
        }
        
        public GameConfigDefine GetGameConfigByid(int id, GameConfigDefine def = null) {
            return null;
        }
        
        public GameMateDefine GetGameMateByID(int ID, GameMateDefine def = null) {
            return null;
        }
        
        public LanguageDefine GetLanguageByid(int id, LanguageDefine def = null) {
            return null;
        }
        
        public LevelDefine GetLevelByID(int ID, LevelDefine def = null) {
            return null;
        }
        
        public MateEquipmentDefine GetMateEquipmentByID(int ID, MateEquipmentDefine def = null) {
            return null;
        }
        
        public PhysicPlayShapeDefine GetPhysicPlayShapeByID(int ID, PhysicPlayShapeDefine def = null) {
            return null;
        }
        
        public RankingDataDefine GetRankingDataByID(int ID, RankingDataDefine def = null) {
            return null;
        }
        
        public RankRobotDefine GetRankRobotByid(int id, RankRobotDefine def = null) {
            return null;
        }
        
        public RankRoundDefine GetRankRoundByid(int id, RankRoundDefine def = null) {
            return null;
        }
        
        public RewardDatasDefine GetRewardDatasByID(int ID, RewardDatasDefine def = null) {
            return null;
        }
        
        public RoundTargetDefine GetRoundTargetByID(int ID, RoundTargetDefine def = null) {
            return null;
        }
        
        public SoundDefine GetSoundByID(int ID, SoundDefine def = null) {
            return null;
        }
        
        public TalentDefine GetTalentByID(int ID, TalentDefine def = null) {
            return null;
        }
        
        public TalentNumDefine GetTalentNumByID(int ID, TalentNumDefine def = null) {
            return null;
        }
        
        public TargetDataDefine GetTargetDataByID(int ID, TargetDataDefine def = null) {
            return null;
        }
        
        public TargetGroupDefine GetTargetGroupByID(int ID, TargetGroupDefine def = null) {
            return null;
        }
        
        public TreasureBoxDefine GetTreasureBoxByid(int id, TreasureBoxDefine def = null) {
            return null;
        }
        
        public WeaponDefine GetWeaponByid(int id, WeaponDefine def = null) {
            return null;
        }
        
        public WeaponResDefine GetWeaponResByid(int id, WeaponResDefine def = null) {
            return null;
        }
        
        public string GetBuildID() {
            return null;
        }
    	/// <summary>
    	/// Every row type, and TableData itself, has a private static handler field plus a static
    	/// property of the same name without the underscore, typed as tabtoy's DeserializeHandler
    	/// for that type.
    	/// </summary>
    	private static tabtoy.DeserializeHandler<TableData> _TableDataDeserializeHandler;
    	static DeserializeHandler<TableData> TableDataDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<ArmDefine> _ArmDefineDeserializeHandler;
    	static DeserializeHandler<ArmDefine> ArmDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<ArrowDefine> _ArrowDefineDeserializeHandler;
    	static DeserializeHandler<ArrowDefine> ArrowDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<ChallengeDataDefine> _ChallengeDataDefineDeserializeHandler;
    	static DeserializeHandler<ChallengeDataDefine> ChallengeDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<CountryDataDefine> _CountryDataDefineDeserializeHandler;
    	static DeserializeHandler<CountryDataDefine> CountryDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<DungonInfoDefine> _DungonInfoDefineDeserializeHandler;
    	static DeserializeHandler<DungonInfoDefine> DungonInfoDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<DungonKindsDefine> _DungonKindsDefineDeserializeHandler;
    	static DeserializeHandler<DungonKindsDefine> DungonKindsDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<DungonMapDefine> _DungonMapDefineDeserializeHandler;
    	static DeserializeHandler<DungonMapDefine> DungonMapDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<FieldDataDefine> _FieldDataDefineDeserializeHandler;
    	static DeserializeHandler<FieldDataDefine> FieldDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<FieldShapeDataDefine> _FieldShapeDataDefineDeserializeHandler;
    	static DeserializeHandler<FieldShapeDataDefine> FieldShapeDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<GameConfigDefine> _GameConfigDefineDeserializeHandler;
    	static DeserializeHandler<GameConfigDefine> GameConfigDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<GameMateDefine> _GameMateDefineDeserializeHandler;
    	static DeserializeHandler<GameMateDefine> GameMateDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<LanguageDefine> _LanguageDefineDeserializeHandler;
    	static DeserializeHandler<LanguageDefine> LanguageDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<LevelDefine> _LevelDefineDeserializeHandler;
    	static DeserializeHandler<LevelDefine> LevelDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<MateEquipmentDefine> _MateEquipmentDefineDeserializeHandler;
    	static DeserializeHandler<MateEquipmentDefine> MateEquipmentDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<PhysicPlayShapeDefine> _PhysicPlayShapeDefineDeserializeHandler;
    	static DeserializeHandler<PhysicPlayShapeDefine> PhysicPlayShapeDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<RankingDataDefine> _RankingDataDefineDeserializeHandler;
    	static DeserializeHandler<RankingDataDefine> RankingDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<RankRobotDefine> _RankRobotDefineDeserializeHandler;
    	static DeserializeHandler<RankRobotDefine> RankRobotDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<RankRoundDefine> _RankRoundDefineDeserializeHandler;
    	static DeserializeHandler<RankRoundDefine> RankRoundDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<RewardDatasDefine> _RewardDatasDefineDeserializeHandler;
    	static DeserializeHandler<RewardDatasDefine> RewardDatasDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<RoundTargetDefine> _RoundTargetDefineDeserializeHandler;
    	static DeserializeHandler<RoundTargetDefine> RoundTargetDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<SoundDefine> _SoundDefineDeserializeHandler;
    	static DeserializeHandler<SoundDefine> SoundDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<TalentDefine> _TalentDefineDeserializeHandler;
    	static DeserializeHandler<TalentDefine> TalentDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<TalentNumDefine> _TalentNumDefineDeserializeHandler;
    	static DeserializeHandler<TalentNumDefine> TalentNumDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<TargetDataDefine> _TargetDataDefineDeserializeHandler;
    	static DeserializeHandler<TargetDataDefine> TargetDataDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<TargetGroupDefine> _TargetGroupDefineDeserializeHandler;
    	static DeserializeHandler<TargetGroupDefine> TargetGroupDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<TreasureBoxDefine> _TreasureBoxDefineDeserializeHandler;
    	static DeserializeHandler<TreasureBoxDefine> TreasureBoxDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<WeaponDefine> _WeaponDefineDeserializeHandler;
    	static DeserializeHandler<WeaponDefine> WeaponDefineDeserializeHandler { get {
            return null;
    } } 
    	private static tabtoy.DeserializeHandler<WeaponResDefine> _WeaponResDefineDeserializeHandler;
    	static DeserializeHandler<WeaponResDefine> WeaponResDefineDeserializeHandler { get {
            return null;
    } } 
    	
        /// <summary>
        /// There is one static overload per row type and one for TableData, each taking the
        /// instance to fill and a DataReader. C# picks the overload from the compile-time type of
        /// the first argument, so a caller holding a base or object reference reaches none of the
        /// typed overloads.
        /// </summary>
        public static void Deserialize(TableData ins, DataReader reader) {
        }
    	
        public static void Deserialize(ArmDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(ArrowDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(ChallengeDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(CountryDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(DungonInfoDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(DungonKindsDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(DungonMapDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(FieldDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(FieldShapeDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(GameConfigDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(GameMateDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(LanguageDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(LevelDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(MateEquipmentDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(PhysicPlayShapeDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(RankingDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(RankRobotDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(RankRoundDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(RewardDatasDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(RoundTargetDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(SoundDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(TalentDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(TalentNumDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(TargetDataDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(TargetGroupDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(TreasureBoxDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(WeaponDefine ins, DataReader reader) {
        }
    	
        public static void Deserialize(WeaponResDefine ins, DataReader reader) {
        }
    	
        /// <summary>
        /// Resets the whole table set at once rather than any single table.
        /// </summary>
        public void Clear() {
        }
    }
}
