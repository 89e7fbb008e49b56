using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class FieldDataDefine
	{
		public int ID;

		public int RoundFactorGroupID;

		public int FieldShapeID;

		/// <summary>
		/// Null until assigned; nothing here fixes how many entries it holds.
		/// </summary>
		public List<int> DefaultPlayerPos;

		public string Mark;
	}
}
