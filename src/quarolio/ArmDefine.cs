/*
 * A data record with an ID, a prefab name, attach node names and a ghostShadow integer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class ArmDefine
	{
		public int ID;

		public string prefabName;

		public string weaponAttachNode;

		public List<string> knifeAttachNode;

		public int ghostShadow;
	}
}
