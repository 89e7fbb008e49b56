// Stand-in for PureMVC's Mediator (PureMVC not available): named after its class; gets the notifications it lists.
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Mediator
{
    public class Mediator : IMediator
    {
        public Mediator()
        {
            MediatorName = GetType().Name;
        }

        public string MediatorName { get; protected set; }

        public virtual string[] ListNotificationInterests()
        {
            return new string[0];
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
