/*
 * A serializable event record holding user and ad ids, platform, test and version numbers, an
 * event code and event data.
 */
using System;

namespace quarolio
{
	[Serializable]
	public struct GMSEvent
	{
		public string uid;

		public string ad_id;

		public int pf;

		public int abtest_id;

		public string game_ver;

		public int evt_code;

		public string evt_data;

		public int addtime;

		public int gms_ver;
	}
}
