using System.Collections.Generic;
using System.Linq;
using quarolio;
using VELVEREN.Message;
using UnityEngine;

namespace VELVEREN.Data
{
	/// <summary> 玩家参加游戏时传入的参数 </summary>
	public struct PlayerParameter
	{
		/*玩家装备上身的武器id，从数值表中读取*/
		public int arm_id;
		
		/*玩家手拿的射具id*/
		public int bow_id;
		
		/*玩家使用的ID准星*/
		public int crosshair_id;
		
		/*玩家发射的弹丸id*/
		public int arrow_id;
		
		/*当前场地中的射击目标编号*/
		public int choosenFieldID;
		
		/*选择的左右手*/
		public Hand hand;

		/*选择的模式*/
		public GameMode mode;

		/*选择的玩法*/
		public GameType gameType;

		/*趣味射击时候需要用到的选中的细胞*/
		public int cellIndex;

		// The weapon (Weapon table row of arm_id), its crosshairs for each hand, and the parameter
		// sets of the weapons of its type in unlock order.
		public WeaponDefine Arm;
		public CrosshairParam crosshair;
		public CrosshairParam LeftCrosshair;
		public List<ParamSetting> WeaponSet;

		public struct CrosshairParam
		{
			public int id;
			// An automatic weapon keeps firing while the crosshair is held.
			public bool auto;
		}

		public void Initialize(LocalUser user)
		{
			changeParam(user.arm, user.bow, user.crosshair, user.arrow, user.hand, true);
		}

		public void changeParam(int arm, int bow, int crosshairId, int arrow, Hand whichhand, bool update)
		{
			arm_id = arm;
			bow_id = bow;
			crosshair_id = crosshairId;
			arrow_id = arrow;
			hand = whichhand;
			if (update)
			{
				updateCoreProperty();
			}
		}

		public void updateCoreProperty()
		{
			TableData tables = DBManager.Instance.Tables;
			Arm = tables.GetWeaponByid(arm_id);
			int type = Arm.weaponType;
			WeaponSet = tables.Weapon.Where(w => w.weaponType == type).OrderBy(w => w.unlockLevel).Select(w => new ParamSetting(w)).ToList();
			crosshair.id = crosshair_id;
			crosshair.auto = Arm.clip > 1;
			LeftCrosshair = crosshair;
		}
	}
	
	/// <summary> 玩家射击所得数据 </summary>
	public struct PlayerShootParam
	{
		/*玩家正射的靶子本次的得分数*/
		public int score;
		
		/*玩家剩余现有箭矢的数量*/
		public int arrowed;
		
	
		/*玩家本次射箭是否射中靶子的胜负标志*/
		public WinOrLose winLose;

		/// <summary>
		/// Defaults to ShootPhase.None when the struct is created with new.
		/// </summary>
		public ShootPhase phase;
		/*金级奖励*/
		public int GoldScore;		
		/*银击奖励*/
		public int SilverScore;
		/*铜击奖励*/
		public int CopperScore;
		
		/*场地内剩余的弹头个数*/
		public int residueBullets;
		
		public int combo;
		/// <summary>
		/// Copying this struct copies only the list reference, so copies share one list; a default
		/// struct leaves it null.
		/// </summary>
		public List<Currency> getCurrencies;
		
		/*链式赛中射杀敌人数*/
		public int killEnemeys;
		
		/*链式赛中爆头数*/
		public int headShot;
		
		/*链式赛中剩余血量*/
		public int residueHp;
		
		/*链式赛闯关中的关卡等级*/
		public int currlevel;
		public int targetId; //靶子epc编号
		public bool dropKey; //是否掉落钥匙
		public int stageId;	//星光汇章节id

		// The field, mode and game type of the shooting these results belong to.
		public int fieldId;
		public GameMode mode;
		public GameType gameType;

		// The level result: won or lost, the round played and the best round, the level's reward
		// (type, count, box count), the money and accuracy of the round, and the coins and score
		// with the base/extra split and the buff that multiplies them.
		public bool win;
		public int cur_round;
		public int highest;
		public int rewardType;
		public int rewardCount;
		public int box;
		public int money;
		public float accuracy_rate;
		public int levelID;
		public uint coins;
		public int baseGold;
		public int extraGold;
		public ShootBuff buff;

		// The player and the dollars and diamonds the round changed.
		public int PlayerID;
		public int DollarChange;
		public int DiamondChange;

		public static PlayerShootParam create()
		{
			PlayerShootParam param = new PlayerShootParam();
			param.getCurrencies = new List<Currency>();
			return param;
		}
	}
}
