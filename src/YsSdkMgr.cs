using System.Collections.Generic;
using UnityEngine;

// The YS ad SDK's manager: the time each interactive-ad module was last timed from.
public class YsSdkMgr : Singleton<YsSdkMgr>
{
    public readonly Dictionary<YSAD.YSAdModuleSwitch, float> moduleTiming = new Dictionary<YSAD.YSAdModuleSwitch, float>();

    public void YSHuDongModuleTiming(YSAD.YSAdModuleSwitch module)
    {
        moduleTiming[module] = Time.time;
    }
}
