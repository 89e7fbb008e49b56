/*
 * A serializable login event record with six string fields, an integer created value and no
 * behavior.
 */
using System;

namespace quarolio
{
	[Serializable]
	public struct AWSEventLoginEntity
	{
		public string name;

		public string uid;

		public string uid_field;

		public string app_name;

		public string phone_platform;

		public string version;

		public int created;
	}
}
