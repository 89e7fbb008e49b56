using AWCore;
using UnityEngine;

namespace AW.MonoTask
{
    // A mediator that a scene's MediatorPlug makes for its object (viewComponent), named after its class's full name.
    public class Mediator : PureMVC.Patterns.Mediator.Mediator
    {
        public GameObject viewComponent;

        public Mediator()
        {
            MediatorName = GetType().FullName;
        }
    }

    // The facade the scene's mediators are registered on: the game's own (UnityFacade), so they get its notifications.
    public class AppFacade
    {
        public static readonly AppFacade Instance = new AppFacade();

        public void registerMediator(Mediator mediator)
        {
            UnityFacade.Instance.RegisterMediator(mediator);
        }

        public void removeMediator(string name)
        {
            UnityFacade.Instance.RemoveMediator(name);
        }
    }
}
