using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class ChallengeDataDefine
	{
		public int ID;

		public int FieldID;

		public int DecStaminaCnt;

		public int ConstraintType;

		public int ConstraintValue;

		/// <summary>
		/// Null until assigned; nothing in this class creates the list.
		/// </summary>
		public List<int> Condition;

		public int Reward_ID_1;

		// 1 when finishing the crown round completes the challenge.
		public int CrownRoundComplete;

		// A challenge level as the challenge list shows it: its level, its targets by challenge
		// type, its name, its key (the level info shown when set), whether it is played with the
		// sprayer, and its game mode.
		public int level;

		public Dictionary<int, int> contants;

		public string cnName;

		public string key;

		public bool useSpray;

		public GameMode mode;
	}
}
