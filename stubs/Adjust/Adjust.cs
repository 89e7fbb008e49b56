// Stand-in for the Adjust SDK's Adjust component (com.adjust.sdk): held by the boot object; no attribution here; tracked events are logged.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust : MonoBehaviour
    {
        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Debug.Log("Adjust.trackEvent " + adjustEvent.eventToken + " {" + string.Join(", ", adjustEvent.callbackParameters) + "}");
        }
    }

    public class AdjustEvent
    {
        internal readonly string eventToken;
        internal readonly List<string> callbackParameters = new List<string>();

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void addCallbackParameter(string key, string value)
        {
            callbackParameters.Add(key + "=" + value);
        }
    }
}
