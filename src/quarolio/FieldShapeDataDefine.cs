/*
 * A data record naming a shape's resource, its environment sound and particle, its attend
 * animations and a LoadMethod integer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class FieldShapeDataDefine
	{
		public int ID;

		public string ResourceName;

		public string EnvSoundName;

		public string EnvParticleName;

		public List<string> AttendAnim;

		public int LoadMethod;
	}
}
