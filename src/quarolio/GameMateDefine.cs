using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class GameMateDefine
	{
		public int ID;

		public string name;

		public int orderNum;

		public int mateSkillType;

		public float skillResult;

		public string iconName;

		/// <summary>
		/// Null until assigned; orderNum and other ints default to 0.
		/// </summary>
		public List<int> equipments;

		public string skillDescription;

		public string resourceName;
	}
}
