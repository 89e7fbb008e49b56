using UnityEngine;

namespace HuDongYSADLog
{
    // The log of the YS interactive ads: each incentive ad shown, with its count and kind, goes to
    // the log.
    public class YsAdLogMgr : Singleton<YsAdLogMgr>
    {
        public int ShownCount;

        public void YSOPShowIncentivizeAd(int count, string kind)
        {
            ShownCount += count;
            Debug.Log("YS incentive ad shown: " + count + " of kind " + kind);
        }
    }
}
