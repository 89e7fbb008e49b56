using System.IO;
using UnityEngine;

namespace VELVEREN.Data
{
	// Token: 0x020004CF RID: 1231
	public class ConfigBase
	{
		// Token: 0x170003D1 RID: 977
		// (get) Token: 0x06002A27 RID: 10791 RVA: 0x000C1B30 File Offset: 0x000BFD30
		protected virtual string configFileName
		{
			get
			{
				// Each config keeps its files in a folder named for its class.
				return GetType().Name;
			}
		}

		// Token: 0x170003D2 RID: 978
		// (get) Token: 0x06002A28 RID: 10792 RVA: 0x000C1B38 File Offset: 0x000BFD38
		// (set) Token: 0x06002A29 RID: 10793 RVA: 0x000C1B40 File Offset: 0x000BFD40
		public static int curVersion { get; set; }

		// Token: 0x170003D3 RID: 979
		// (get) Token: 0x06002A2B RID: 10795 RVA: 0x000C1B54 File Offset: 0x000BFD54
		protected string versionPath
		{
			get
			{
				// For a configPath of "base/cfg/", this gives "base/cfg/version.txt".
				return configPath + "version.txt";
			}
		}


		// Token: 0x170003D4 RID: 980
		// (get) Token: 0x06002A2A RID: 10794 RVA: 0x000C1B48 File Offset: 0x000BFD48
		protected virtual string configPath
		{
			get
			{
				return getBasePath() + configFileName + "/";
			}
		}

		// Token: 0x06002A2C RID: 10796 RVA: 0x000C1B70 File Offset: 0x000BFD70
		protected string getBasePath(string fName)
		{
			return BaseConfigDatas.Instance.getPath().Path + fName + GameConst.AW_CONFIG_POST_FIX;
		}

		// Token: 0x06002A2D RID: 10797 RVA: 0x000C1B9C File Offset: 0x000BFD9C
		protected string getBasePath()
		{
			return BaseConfigDatas.Instance.getPath().Path;
		}

		// Token: 0x06002A2E RID: 10798 RVA: 0x000C1BC8 File Offset: 0x000BFDC8
		public virtual bool loadFromConfig()
		{
			// curVersion is static and therefore shared by every ConfigBase subclass.
			StreamReader configFile = DataCore.Instance.ioMgr.getConfigFile(versionPath);
			bool result = true;
			// With no version file the load proceeds (true) and curVersion is left unchanged.
			if (configFile != null)
			{
				// The first line must be a plain integer, or int.Parse throws.
				int num = int.Parse(configFile.ReadLine());
				// Equal or older versions are rejected. With curVersion at 3, a file version of 3
				// returns false, while 4 sets curVersion to 4 and returns true.
				if (num <= curVersion)
				{
					Debug.LogFormat("BaseConfigData CurVer[{0}] vs tCfgVer[{1}]", new object[]
					{
						curVersion,
						num
					});
					result = false;
				}
				else
				{
					curVersion = num;
				}
			}
			return result;
		}

		// Token: 0x06002A2F RID: 10799 RVA: 0x000C1C30 File Offset: 0x000BFE30
		public override string ToString()
		{
			return string.Format("config_{0}_ver", curVersion);
		}
	}
}
