using VELVEREN;
using VELVEREN.Command;

namespace AWCore
{
    // Opens the startup event by itself once the config tables are read.
    public class Work_EventAutoOpen
    {
        public static readonly Work_EventAutoOpen Instance = new Work_EventAutoOpen();

        public void InitEvent()
        {
            ((UnityFacade)UnityFacade.Instance).AddListener(NotificationName.ReadFinish, n => CoreBase.SendNotification(EventsEnum.STARTUP));
        }
    }
}
