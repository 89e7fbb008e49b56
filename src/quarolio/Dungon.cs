using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class DungonInfoDefine
	{
		public int ID;

		/// <summary>
		/// All three number lists start null; no field initializer creates them.
		/// </summary>
		public List<int> openNumber;

		public List<int> brokenNumber;

		public List<int> seeNumber;

		public float posX;

		public float posY;

		public float posZ;

		public int rowNum;
	}

	public class DungonKindsDefine
	{
		public int ID;

		public int dungonType;

		public int bossBox;

		/// <summary>
		/// Lists here are null until assigned; award ints default to 0.
		/// </summary>
		public List<int> dungonLevels;

		public List<string> gunAwards;

		public List<string> equipAwards;

		public int talentAward;

		public int fixedGoldAward;
	}

	public class DungonMapDefine
	{
		public int ID;

		public List<int> mapContent;

		public int backgroundHeight;
	}
}
