using System.Collections.Generic;
using System.Linq;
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

		// The names the mates page reads: the id, the head icon, its frame sprite, and the fragments of all its equipment (the mate's full "experience").
		public int MateId => ID;

		public string HeadIcon_CN => iconName;

		public string HeadFrame => iconName + "_frame";

		public int hMaxExp => equipments.Sum(id => DBManager.Instance.GetConfigById<MateEquipmentDefine>(id).maxFragmentCount);
	}
}
