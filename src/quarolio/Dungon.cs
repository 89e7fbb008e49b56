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

		// A fixed cell kind (DungonManager.DungonType): 3 marks a gun factory, 4 a bullet box.
		public int sort;

		// z is the layer and x the place in it.
		public Vector3 pos => new Vector3(posX, posY, posZ);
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

		// The dungeon's depth number, its layer count and the map (DungonMap id) it is built on.
		public int Num;

		public int Layer;

		public int dungonCategory;
	}

	public class DungonMapDefine
	{
		public int ID;

		public List<int> mapContent;

		public int backgroundHeight;
	}
}
