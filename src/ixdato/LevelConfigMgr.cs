using System.Collections.Generic;
using quarolio;

namespace ixdato
{
    // The level settings of the loaded config tables: one row per level.
    public class LevelConfigMgr : IxdatoSingleton<LevelConfigMgr>
    {
        public List<LevelDefine> levelInfoList
        {
            get { return DBManager.Instance.Tables.Level; }
        }
    }
}
