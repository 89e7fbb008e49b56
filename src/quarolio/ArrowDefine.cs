/*
 * A data record with an ID, a prefab name, a weapon type, a hit effect and a rotate integer.
 */
using UnityEngine;

namespace quarolio
{
	public class ArrowDefine
	{
		public int ID;

		public string prefabName;

		public int partOfWeaponType;

		public string hitEffect;

		public int rotate;
	}
}
