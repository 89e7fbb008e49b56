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

		// Set by the level, not the table: the field's damage areas and the size the system gave it.
		public List<Vector3> damageArea = new List<Vector3>();

		public Vector3 settedBySystemSize;
	}
}
