/*
 * Static shortcuts that forward to UnityFacade.Instance: one sends a named notification, the other
 * asks whether a mediator of a given name is registered.
 */
using AWCore;

namespace VELVEREN
{
    // The game's facade as the framework reaches it.
    public static partial class CoreBase
    {
        /// <summary>
        /// The body is optional, so a notification such as NotificationName.StartUp can be sent by
        /// name alone.
        /// </summary>
        public static void SendNotification(string name, object body = null)
        {
            UnityFacade.Instance.SendNotification(name, body);
        }

        public static bool FacadeHave(string mediatorName)
        {
            return UnityFacade.Instance.HasMediator(mediatorName);
        }
    }
}
