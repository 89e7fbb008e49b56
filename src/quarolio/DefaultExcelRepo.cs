/*
 * Plain row records for game data tables: localized text, levels, mate equipment, physics shapes,
 * rankings, robots, rewards, sounds and talents. Most types only hold public fields that an
 * outside reader fills by name. A few read-only properties derive values on each read instead of
 * storing them. Content picks one language column, Award parses the level's reward strings, MateId
 * searches the GameMate table, and dirs formats one talent description per level. None of these
 * properties cache their results.
 */
using System.Collections.Generic;
using System.Linq;

namespace quarolio
{
	/// <summary>
	/// Holds one text entry with a column per language code, but Content only ever returns cnzh
	/// (language id 0) or en (any other id).
	/// </summary>
	public class LanguageDefine
	{
		public int id;

		public string cnzh;

		public string en;

		public string ar;

		public string pl;

		public string de;

		public string cntw;

		public string ru;

		public string kr;

		public string jp;

		public string fr;

		public string fil;

		public string fi;

		public string nl;

		public string ro;

		public string my;

		public string no;

		public string br;

		public string pt;

		public string se;

		public string sk;

		public string th;

		public string tr;

		public string es;

		public string hu;

		public string it;

		public string idn;

		public string vi;

		// The text in the current language (Chinese or English), as the UI shows it.
		public string Content => LanguageMgr.GetLanguageId() == 0 ? cnzh : en;
	}
	public partial class LevelDefine
	{
		public int ID;

		public int coinsStar1;

		public int coinsStar2;

		public int coinsStar3;

		public int coinsBullet;

		public int coinsCombo;

		public int fittedWeapon;

		public string roundTargetIds;

		public string timeTargetPrice;

		public string rewardedItems;

		public int crownPower;

		public float posX;

		public float posY;

		public float posZ;

		public float rotX;

		public float rotY;

		public float rotZ;

		public int gameType;

		public int realID;

		public float offsetX;

		public float offsetY;

		public float offsetZ;

		public List<string> attendAnims;

		public int fov;

		public float shadowPlane;

		public float windMin;

		public float windMax;

		public int windChange;

		public int dungonCondition;

		/// <summary>
		/// Each entry must be "currency:amount" with integer parts, because Award splits on ':' and
		/// parses both halves. For example, "2:150" becomes CurrencyType 2 and Amount 150. A null
		/// list yields no awards, while an entry without a colon or with a non-number throws.
		/// </summary>
		public List<string> dungonBattleRewards;

		public List<float> initAngleRot;

		public List<string> openRigiBody;

		public List<string> moveRigiBody;

		public List<string> collectFruit;

		// Dungeon levels: 1 on the final boss level, the depths (GoldLevel) it ends and the boss
		// cell (GoldLevelCon, same index) of each, the kind, the boss shop's hp refills and items.
		public int KillReward;

		public List<int> GoldLevel;

		public List<int> GoldLevelCon;

		public int DungonKind;

		public List<int> Fixnum;

		public List<int> Item;

		// LevelType / 100 == 4 is a boss level.
		public int LevelType;

		public int TargetScore;

		public string LevelAtlas;

		// The battle rewards ("currency:amount") as awards.
		public List<global::BossAward> Award => (dungonBattleRewards ?? new List<string>()).Select(r => r.Split(':')).Select(p => new global::BossAward { CurrencyType = int.Parse(p[0]), Amount = int.Parse(p[1]) }).ToList();
	}
	public class MateEquipmentDefine
	{
		public int ID;

		public string equipMatName;

		/// <summary>
		/// The same value is exposed below as NumMax.
		/// </summary>
		public int maxFragmentCount;

		public string iconName;

		public string name;

		public int orderNum;

		public int rewardFragmentCount;

		public string originDescription;

		// The names the mates page reads; MateId is the mate whose equipment list holds this one.
		public int Id => ID;

		/// <summary>
		/// Icon and EquipIcon both return iconName, so changing the icon field changes both.
		/// </summary>
		public string Icon => iconName;

		public string EquipIcon => iconName;

		public int NumMax => maxFragmentCount;

		/// <summary>
		/// Runs a linear search of the GameMate table on every read, taking the first mate whose
		/// equipments list holds this ID. It returns 0 when no mate has it.
		/// </summary>
		public int MateId => DBManager.Instance.Tables.GameMate.Find(m => m.equipments.Contains(ID))?.ID ?? 0;
	}
	public class PhysicPlayShapeDefine
	{
		public int ID;

		public List<int> targetIDs;

		public List<string> openRigiBody;
	}
	public class RankingDataDefine
	{
		public int ID;

		public List<int> LeaderboardLevels;
	}
	public class RankRobotDefine
	{
		public int id;

		public string robotName;

		public string robotSerNum;

		public string robotCountry;

		public int robotstep;

		public int stepCount;

		public int periodNum;

		public int baseTime;
	}
	public class RankRoundDefine
	{
		public int id;

		public int roundMin;

		public int roundMax;

		public List<int> rankTimeLimit1;

		public List<int> rankTimeLimit2;

		public List<int> rankTimeLimit3;

		public List<int> rankTimeLimit4;

		public List<int> rankTimeLimit5;

		public List<int> rankTimeLimit6;
	}
	public class RewardDatasDefine
	{
		public int ID;

		public int RewardID;

		public string Name;

		public int RewardType;

		public int RewardCount;

		public string RewardIcon;

		public int RewardWeights;
	}
	public class RoundTargetDefine
	{
		public int ID;

		public string targetIds;
	}
	public class SoundDefine
	{
		public int ID;

		public string name;

		public int vol;
	}
	public class TalentDefine
	{
		public int ID;

		public string talentName;

		public string talentInfo;

		public int talentType;

		public int increaseParam;

		public int maxLevel;

		// The icon type, and the description at each level (0 to maxLevel): talentInfo with the level's raise ({0}).
		public int type => talentType;

		/// <summary>
		/// Produces maxLevel + 1 strings, where entry i fills {0} with increaseParam * (i + 1). For
		/// example, maxLevel 3 and increaseParam 5 give four texts with 5, 10, 15 and 20. Any
		/// maxLevel below -1 makes Enumerable.Range throw.
		/// </summary>
		public List<string> dirs => Enumerable.Range(1, maxLevel + 1).Select(l => string.Format(talentInfo, increaseParam * l)).ToList();
	}
	public class TalentNumDefine
	{
		public int ID;

		public int drawMinCount;

		public int drawMaxCount;

		public int costPoint;

		public List<string> skillRates;
	}
}
