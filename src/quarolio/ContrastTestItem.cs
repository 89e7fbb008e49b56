/*
 * A data record with an id, a name, a list of integer metas and a percent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class ContrastTestItem
	{
		public int id;

		public string name;

		public List<int> metas;

		public int percent;
	}
}
