/*
 * Keeps one A/B test group id and the set of integer metas switched on for that group in static
 * fields. The static constructor registers eleven id/name items. Init checks the requested group
 * against ids 1 to 11 and fills _metas with every meta id from 1 to 11 except the one equal to the
 * group id. The feature properties then test _metas by the meta constants, except noSistance and
 * fixedSistance, which Init copies once at its end. Until Init has been iterated, _metas is empty
 * and testGroupId is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace quarolio
{
	public static class ContrastTest
	{
		/// <summary>
		/// Accepts exactly the integers 1 through 11, the same ids the static constructor
		/// registers; 0, negatives and 12 or more return false.
		/// </summary>
		public static bool ValidateGroupId(int groupId)
		{
			return groupId == 1 || groupId == 2 || groupId == 3 || groupId == 4 || groupId == 5 || groupId == 6 || groupId == 7 || groupId == 8 || groupId == 9 || groupId == 10 || groupId == 11;
		}

		/// <summary>
		/// Iterator body: nothing here runs until the enumerator's first MoveNext (for example
		/// through StartCoroutine), and all the work finishes on that first step with nothing
		/// yielded. Example: Init(4) leaves testGroupId 4 and _metas {1,2,3,5,...,11}, so
		/// weaponAwardIn10_90 is false and noSistance is true.
		/// </summary>
		public static IEnumerator Init(int testGroupId)
		{
			// Resetting first lets a repeated Init start from an empty set instead of adding to
			// the previous group's metas.
			ContrastTest._metas.Clear();
			ContrastTest._testGroupId = 0;

			if (!ContrastTest.ValidateGroupId(testGroupId))
			{
				Debug.LogErrorFormat("测试组ID非法: {0}", new object[] {
					testGroupId
				});
				// An invalid id, such as 0 or 12, is logged and replaced with group 1, so
				// _testGroupId ends in 1..11 after Init.
				testGroupId = 1;
			}
			ContrastTest._testGroupId = testGroupId;
			// Each branch adds all meta ids 1 to 11 except the one equal to the group id. The
			// nested block below handles ids 2 through 7, and the final else is reached only by
			// 11.
			if (testGroupId == 1)
			{
				ContrastTest._metas.Add(2);
				ContrastTest._metas.Add(3);
				ContrastTest._metas.Add(4);
				ContrastTest._metas.Add(5);
				ContrastTest._metas.Add(6);
				ContrastTest._metas.Add(7);
				ContrastTest._metas.Add(8);
				ContrastTest._metas.Add(9);
				ContrastTest._metas.Add(10);
				ContrastTest._metas.Add(11);
			}
			else if (testGroupId <= 7)
			{
				if (testGroupId == 2)
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(3);
					ContrastTest._metas.Add(4);
					ContrastTest._metas.Add(5);
					ContrastTest._metas.Add(6);
					ContrastTest._metas.Add(7);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
				else if (testGroupId == 3)
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(2);
					ContrastTest._metas.Add(4);
					ContrastTest._metas.Add(5);
					ContrastTest._metas.Add(6);
					ContrastTest._metas.Add(7);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
				else if (testGroupId == 4)
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(2);
					ContrastTest._metas.Add(3);
					ContrastTest._metas.Add(5);
					ContrastTest._metas.Add(6);
					ContrastTest._metas.Add(7);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
				else if (testGroupId == 5)
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(2);
					ContrastTest._metas.Add(3);
					ContrastTest._metas.Add(4);
					ContrastTest._metas.Add(6);
					ContrastTest._metas.Add(7);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
				else if (testGroupId == 6)
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(2);
					ContrastTest._metas.Add(3);
					ContrastTest._metas.Add(4);
					ContrastTest._metas.Add(5);
					ContrastTest._metas.Add(7);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
				else
				{
					ContrastTest._metas.Add(1);
					ContrastTest._metas.Add(2);
					ContrastTest._metas.Add(3);
					ContrastTest._metas.Add(4);
					ContrastTest._metas.Add(5);
					ContrastTest._metas.Add(6);
					ContrastTest._metas.Add(8);
					ContrastTest._metas.Add(9);
					ContrastTest._metas.Add(10);
					ContrastTest._metas.Add(11);
				}
			}
			else if (testGroupId == 8)
			{
				ContrastTest._metas.Add(1);
				ContrastTest._metas.Add(2);
				ContrastTest._metas.Add(3);
				ContrastTest._metas.Add(4);
				ContrastTest._metas.Add(5);
				ContrastTest._metas.Add(6);
				ContrastTest._metas.Add(7);
				ContrastTest._metas.Add(9);
				ContrastTest._metas.Add(10);
				ContrastTest._metas.Add(11);
			}
			else if (testGroupId == 9)
			{
				ContrastTest._metas.Add(1);
				ContrastTest._metas.Add(2);
				ContrastTest._metas.Add(3);
				ContrastTest._metas.Add(4);
				ContrastTest._metas.Add(5);
				ContrastTest._metas.Add(6);
				ContrastTest._metas.Add(7);
				ContrastTest._metas.Add(8);
				ContrastTest._metas.Add(10);
				ContrastTest._metas.Add(11);
			}
			else if (testGroupId == 10)
			{
				ContrastTest._metas.Add(1);
				ContrastTest._metas.Add(2);
				ContrastTest._metas.Add(3);
				ContrastTest._metas.Add(4);
				ContrastTest._metas.Add(5);
				ContrastTest._metas.Add(6);
				ContrastTest._metas.Add(7);
				ContrastTest._metas.Add(8);
				ContrastTest._metas.Add(9);
				ContrastTest._metas.Add(11);
			}
			else
			{
				ContrastTest._metas.Add(1);
				ContrastTest._metas.Add(2);
				ContrastTest._metas.Add(3);
				ContrastTest._metas.Add(4);
				ContrastTest._metas.Add(5);
				ContrastTest._metas.Add(6);
				ContrastTest._metas.Add(7);
				ContrastTest._metas.Add(8);
				ContrastTest._metas.Add(9);
				ContrastTest._metas.Add(10);
			}

			// Both values are snapshots taken at this point, so later changes to _metas are not
			// reflected, unlike the live property checks below.
			ContrastTest.noSistance = ContrastTest.Has(2);
			ContrastTest.fixedSistance = ContrastTest.Has(3);

			yield break;
		}

		/// <summary>
		/// Runs once before the class is first used. It sets the starting field values and builds
		/// the id/name table that testGroupIds, testGroupNames, testGroupCount and GetGroupName
		/// read.
		/// </summary>
		static ContrastTest()
		{
			ContrastTest._testGroupId = 0;
			ContrastTest._metas = new List<int>();
			ContrastTest._testGroupItems = new List<ContrastTestItem>();
			ContrastTest.fastShooting = false;
			ContrastTest.autoShoot = false;
			ContrastTest.crossHairShoot = false;
			ContrastTest.touchScreenShoot = false;
			ContrastTest.touchBtnShoot = false;
			ContrastTest.hengTouchBtnShoot = false;
			ContrastTest.persistentBanner = false;
			ContrastTest.IsRemoveCurrency = false;
			ContrastTest.level20OpenCS = false;
			ContrastTest.level30OpenCS = false;
			// Items are added in id order 1 to 11, which fixes the order of testGroupIds and
			// testGroupNames.
			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 1,
				name = "对照组"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 2,
				name = "解除随机数种子"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 3,
				name = "固定随机数种子"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 4,
				name = "沙鹰替换加特林"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 5,
				name = "配置覆盖"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 6,
				name = "限制开枪"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 7,
				name = "睫毛膏"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 8,
				name = "增加R1伙伴"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 9,
				name = "武器10-90抽奖概率"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 10,
				name = "宝箱系统"
			});

			ContrastTest._testGroupItems.Add(new ContrastTestItem
			{
				id = 11,
				name = "增加探险副本"
			});
		}

		/// <summary>
		/// Linear Contains over _metas, so it returns false for every meta before Init has run.
		/// </summary>
		public static bool Has(int meta)
		{
			return ContrastTest._metas.Contains(meta);
		}

		public static string GetGroupName(int contrastGroupId)
		{
			// Find returns the first item whose id matches, or null when none does.
			ContrastTestItem contrastTestItem = ContrastTest._testGroupItems.Find((ContrastTestItem item) =>
			{
				return item.id == contrastGroupId;
			});
			if (contrastTestItem == null)
			{
				Debug.LogErrorFormat("测试组ID非法! contrastGroupId:{0} contrastGroupx:{1}", new object[]
				{
					contrastGroupId,
					contrastGroupId.ToString()
				});
				// An unknown id gives an empty name rather than null.
				return "";
			}
			return contrastTestItem.name;
		}

		public static int RandomGroupId()
		{
			// The int overload of Random.Range excludes its upper bound, so the +1 makes the
			// result span 1..testGroupCount. With eleven items that is 1 to 11, all of which pass
			// ValidateGroupId.
			int result = UnityEngine.Random.Range(1, ContrastTest.testGroupCount + 1);
			return result;
		}

		public static List<int> testGroupIds
		{
			get
			{
				// A new list is built on each read, so callers can change it without touching
				// _testGroupItems.
				List<int> result = new List<int>();
				_testGroupItems.ForEach(delegate (ContrastTestItem item)
				{
					result.Add(item.id);
				});
				return result;
			}
		}

		public static List<string> testGroupNames
		{
			get
			{
				// This is also a fresh copy on each read, in the same order as testGroupIds.
				List<string> result = new List<string>();
				_testGroupItems.ForEach(delegate (ContrastTestItem item)
				{
					result.Add(item.name);
				});
				return result;
			}
		}

		public static int testGroupCount
		{
			get
			{
				return _testGroupItems.Count;
			}
		}

		/// <summary>
		/// Returns the same text as the CONTRAST_NEW constant.
		/// </summary>
		public static string CONTRAST_TEST_KEY
		{
			get
			{
				return "CONTRAST_NEW";
			}
		}

		public static int testGroupId
		{
			get
			{
				return _testGroupId;
			}
		}
		/// <summary>
		/// Set only in Init, from Has(2).
		/// </summary>
		public static bool noSistance { get; private set; }

		/// <summary>
		/// Set only in Init, from Has(3), the same meta that overwriteCfg reads live.
		/// </summary>
		public static bool fixedSistance { get; private set; }

		public static bool overwriteCfg
		{
			get
			{
				return _metas.Contains(3);
			}
		}

		/// <summary>
		/// Constant false whatever the group.
		/// </summary>
		public static bool isHttpGMS
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This public flag and the similar plain flags below start false in the static
		/// constructor. Init does not set them and no meta controls them.
		/// </summary>
		public static bool fastShooting;

		public static bool openTreasureBox
		{
			get
			{
				return _metas.Contains(OPEN_TREASURE_BOX);
			}
		}

		public static bool weaponAwardIn10_90
		{
			get
			{
				return _metas.Contains(CS_WEAPON_AWARD_10_90);
			}
		}

		/// <summary>
		/// Constant false whatever the group.
		/// </summary>
		public static bool insertGatlin
		{
			get
			{
				return false;
			}
		}

		public static bool autoShoot;

		public static bool crossHairShoot;

		public static bool touchScreenShoot;

		public static bool touchBtnShoot;

		public static bool hengTouchBtnShoot;

		public static bool persistentBanner;

		public static bool IsLimitBullet
		{
			get
			{
				return _metas.Contains(LIMIT_BULLETS);
			}
		}

		public static bool IsRemoveCurrency;

		public static bool level20OpenCS;

		public static bool level30OpenCS;

		public static bool OpenWind
		{
			get
			{
				return _metas.Contains(OPEN_WIND);
			}
		}

		public static bool AddGameMate
		{
			get
			{
				return _metas.Contains(ADD_GAMEMATE);
			}
		}

		public static bool AddDungeonExpedition
		{
			get
			{
				return _metas.Contains(ADD_DUNGEON_EXPEDITION);
			}
		}

		/// <summary>
		/// Meta ids stored in _metas. They share the 1..11 range with group ids, which is how Init
		/// leaves out the group's same-numbered meta.
		/// </summary>
		public const int AD = 1;

		public const int NO_RESISTANCE = 2;

		public const int OVERWRITE_CFG = 3;

		public const int CS_WEAPON_AWARD_10_90 = 4;

		public const int LIMIT_BULLETS = 5;

		public const int OPEN_WIND = 6;

		public const int ADD_GAMEMATE = 7;

		public const int OPEN_TREASURE_BOX = 8; //宝箱

		public const int ADD_DUNGEON_EXPEDITION = 9;

		public const int PHYSIC_PLAY = 10; //物理版本

		public const int ARCHERY_NEW_UI = 11;

		public static bool IsPhysicPlay
		{
			get
			{
				return quarolio.ContrastTest._metas.Contains(PHYSIC_PLAY);
			}
		}

		public static bool ArcheryNewCrown
		{
			get
			{
				return quarolio.ContrastTest._metas.Contains(ARCHERY_NEW_UI);
			}
		}

		/// <summary>
		/// 0 until Init runs, then in 1..11.
		/// </summary>
		private static int _testGroupId;

		/// <summary>
		/// Meta ids active for the current group; only Init fills it.
		/// </summary>
		private static List<int> _metas;

		public const string CONTRAST_NEW = "CONTRAST_NEW";

		/// <summary>
		/// The id/name table filled by the static constructor and read by the group lookup members.
		/// </summary>
		private static List<ContrastTestItem> _testGroupItems;
	}
}
