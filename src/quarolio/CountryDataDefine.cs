/*
 * A data record linking an integer id to CountryCode and CountyName strings.
 */
using UnityEngine;

namespace quarolio
{
	public class CountryDataDefine
	{
		public int id;

		public string CountryCode;

		public string CountyName;
	}
}
