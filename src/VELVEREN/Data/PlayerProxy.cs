using System;
using System.Collections.Generic;
using VELVEREN.Sound;
using AW.UI;
using UnityEngine;

namespace VELVEREN.Data
{
	// Token: 0x020004CE RID: 1230
	[Modle(type = DataSource.FromLocal)]
	public partial class PlayerProxy : IModelNetwork
	{
		private LocalUserManager local;

		private LocalUserData uData;

		private Dictionary<int, MedalData> levelMedalHelper;

		private PlayerParameter _param;

		private PlayerShootParam _sParam;

		public ShootPhase forBGPhase;

		private LocalUser _backup;

		private LocalIOManager ioMgr;

		public static PlayerProxy Instance { get; private set; }

		// The name the data facade finds this proxy by.
		public const string NAME = "PlayerProxy";
		// The coins are kept on this device (no server): the shooter then reloads the local seed.
		public bool LocalForCoin;
		// Set while a lost dungeon battle is to be counted as passed (the player watched the ad for it).
		public bool ReThink;
		// How many reward weapons a dungeon boss gives, per boss level.
		public int[] rewardNum = { 2, 3, 3, 4, 5 };

		private CustomButtonCore core
		{
			get { return CustomButtonCore.Instance; }
		}

		// Reads the local user and its medals and sets up the parameters from it.
		public void Initialize(LocalIOManager io)
		{
			ioMgr = io;
			uData = new LocalUserData();
			uData.user = io.readUserData();
			levelMedalHelper = new Dictionary<int, MedalData>();
			foreach (MedalData medal in uData.user.medals)
			{
				levelMedalHelper[medal.ID] = medal;
			}
			_param.Initialize(uData.user);
			Instance = this;
			Global.currLevel = maxlevel;
		}

		public LocalUser getLocalData()
		{
			return uData.user;
		}

		// The player's progress in a game type: the practice level for target practice, else the level.
		private int expandParam(GameType type)
		{
			return type == GameType.TargetPractice ? maxLevelPractice : maxlevel;
		}

		// Token: 0x170003CB RID: 971
		// (get) Token: 0x06002A15 RID: 10773 RVA: 0x000C14A0 File Offset: 0x000BF6A0
		public PlayerParameter param
		{
			get
			{
				return _param;
			}
		}

		// Token: 0x170003CC RID: 972
		// (get) Token: 0x06002A16 RID: 10774 RVA: 0x000C14A8 File Offset: 0x000BF6A8
		public Hand curHand
		{
			get
			{
				return param.hand;
			}
		}

		// Token: 0x170003CD RID: 973
		// (get) Token: 0x06002A17 RID: 10775 RVA: 0x000C14B8 File Offset: 0x000BF6B8
		// (set) Token: 0x06002A18 RID: 10776 RVA: 0x000C14C8 File Offset: 0x000BF6C8
		public PlayerShootParam shootParam
		{
			get
			{
				return _sParam;
			}
			set
			{
				_sParam = value;
			}
		}

		// Token: 0x170003CE RID: 974
		// (get) Token: 0x06002A19 RID: 10777 RVA: 0x000C14D4 File Offset: 0x000BF6D4
		// (set) Token: 0x06002A1A RID: 10778 RVA: 0x000C14E4 File Offset: 0x000BF6E4
		public short MuteType
		{
			get
			{
				return getLocalData().onMute;
			}
			set
			{
				getLocalData().onMute = value;
			}
		}

		// Token: 0x06002A1B RID: 10779 RVA: 0x000C14FC File Offset: 0x000BF6FC
		public void asyncSave(Action jobDone)
		{
			// jobDone is optional; a null callback is skipped when the save finishes.
			IOFinishJob job = IOFinishJob.create(() =>
			{
				if (jobDone != null)
				{
					jobDone();
				}
			});
			object obj = null;
			// The GUI root is used as host only while AGameRoot exists; otherwise null is handed
			// to asyncSaveUserData.
			if (AGameRoot.Instance != null)
			{
				obj = UIRootController.Instance.guiRoot;
			}
			ioMgr.asyncSaveUserData(getLocalData(), job, (MonoBehaviour)obj);
		}

		// Token: 0x06002A1C RID: 10780 RVA: 0x000C154C File Offset: 0x000BF74C
		public void changeParam(GameType type)
		{
			// Story mode leaves the gun parameters untouched.
			if (type != GameType.Story)
			{
				int num = (int)expandParam(type);
				int index = PlayerUtil.pickIndex(param.WeaponSet.Count, num);
				ParamSetting paramSetting = PlayerUtil.pickParam(param.WeaponSet, index);
				// The field is picked from the stored field ids using the game type as the index.
				Field field = (Field)PlayerUtil.pickParam(FieldSetting.getId(getLocalData()), (int)type);
				CommonSE.StandingField(field.sound);
				Hand hand = core.getHand(SettingProxy.InstanceNoSe.GunType);
				// A left-hand setup takes its auto flag from LeftCrosshair, and any other hand
				// takes it from the right crosshair.
				Gun gun = (!(hand == Hand.LeftHand)) ? BulletMaster.Instance.chooseGun(param.crosshair.auto, SettingProxy.InstanceNoSe.ZbType) : BulletMaster.Instance.chooseGun(param.LeftCrosshair.auto, SettingProxy.InstanceNoSe.ZbType);
				gun.ChangeParam(param.Arm, paramSetting, field);
			}
		}

		// Token: 0x170003CF RID: 975
		// (get) Token: 0x06002A1D RID: 10781 RVA: 0x000C1600 File Offset: 0x000BF800
		// (set) Token: 0x06002A1E RID: 10782 RVA: 0x000C1610 File Offset: 0x000BF810
		public int maxlevel
		{
			get
			{
				return getLocalData().maxLevel;
			}
			set
			{
				getLocalData().maxLevel = value;
			}
		}

		// The player's level: the highest level passed.
		public int Level
		{
			get { return maxlevel; }
		}

		// Stars won on a level: copper 1, silver 2, gold and crown 3, none for no medal or a fail.
		public static int GetStarCountByLevelId(int levelID)
		{
			return Mathf.Clamp((int)Instance.getMedal(levelID) - 1, 0, 3);
		}

		// Token: 0x170003D0 RID: 976
		// (get) Token: 0x06002A1F RID: 10783 RVA: 0x000C1620 File Offset: 0x000BF820
		// (set) Token: 0x06002A20 RID: 10784 RVA: 0x000C1630 File Offset: 0x000BF830
		public int maxLevelPractice
		{
			get
			{
				return getLocalData().practiceMaxLevel;
			}
			set
			{
				getLocalData().practiceMaxLevel = value;
			}
		}

		// Token: 0x06002A21 RID: 10785 RVA: 0x000C1640 File Offset: 0x000BF840
		public ShootPhase getMedal(int levelID)
		{
			// Levels with no medal record report ShootPhase.None.
			if (levelMedalHelper.ContainsKey(levelID))
			{
				return (ShootPhase)levelMedalHelper[levelID].Medal;
			}
			return ShootPhase.None;
		}

		// Token: 0x06002A22 RID: 10786 RVA: 0x000C1680 File Offset: 0x000BF880
		public Dictionary<int, MedalData> GetLevelMedal()
		{
			// This returns the live dictionary, so caller edits change what getMedal sees.
			return levelMedalHelper;
		}

		// Token: 0x06002A23 RID: 10787 RVA: 0x000C1688 File Offset: 0x000BF888
		public void create(int arm, int bow, int crosshair, int arrow, int field, Hand whichhand, GameMode gmode, GameType gType, int dungonCellIndex = 0)
		{
			LocalUser localData = getLocalData();
			// The parameters must be rebuilt from local data before the chosen arm, bow, crosshair
			// and arrow are applied over them.
			_param.Initialize(localData);
			_param.changeParam(arm, bow, crosshair, arrow, whichhand, true);
			// A fresh shoot parameter set is made on every call, so the previous field, mode and
			// game type are dropped.
			shootParam = PlayerShootParam.create();
			_sParam.fieldId = field;
			_sParam.mode = gmode;
			_sParam.gameType = gType;
			// Guns are summoned before the hand switch, and both happen before the field loads.
			BulletMaster.Instance.summon(param.Arm, param.crosshair.auto, param.LeftCrosshair.auto);
			BulletMaster.Instance.SwitchHand(whichhand, SettingProxy.InstanceNoSe.GunType);
			// A zero index keeps whatever dungeon cell index EnvironmentManager already holds.
			if (dungonCellIndex != 0)
			{
				EnvironmentManager.Instance.dungonCellIndex = dungonCellIndex;
			}
			EnvironmentManager.Instance.getField(field, true);
			BulletUI.Instance.initShell();
		}

		// Token: 0x06002A24 RID: 10788 RVA: 0x000C1754 File Offset: 0x000BF954
		public PlayerProxy()
		{
		}

		// Token: 0x06002A25 RID: 10789 RVA: 0x000C1B08 File Offset: 0x000BFD08
		private void OnItemUpdate()
		{
			// Core properties are recomputed before the background save, which runs with no
			// callback.
			_param.updateCoreProperty();
			asyncSave(null);
		}

		// Token: 0x06002A26 RID: 10790 RVA: 0x000C1B2C File Offset: 0x000BFD2C
		private void OnLevelDataWrapped()
		{
			GC.Collect();
		}
	}
}
