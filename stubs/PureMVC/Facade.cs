// Stand-in for PureMVC's Facade (PureMVC not available): one instance per facade class; sent notifications run registered commands, reach interested mediators and listeners.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns.Observer;

namespace PureMVC.Patterns.Facade
{
    public class Facade : IFacade
    {
        private static readonly Dictionary<Type, Facade> instances = new Dictionary<Type, Facade>();
        private readonly Dictionary<string, Func<ICommand>> commands = new Dictionary<string, Func<ICommand>>();
        private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
        private readonly Dictionary<string, List<KeyValuePair<object, Action<INotification>>>> observers = new Dictionary<string, List<KeyValuePair<object, Action<INotification>>>>();

        protected Facade()
        {
        }

        /// <summary>
        /// Facades are keyed by type and built through their non-public parameterless constructor,
        /// whereas PureMVC's own GetInstance takes a factory delegate.
        /// </summary>
        public static T GetInstance<T>() where T : Facade
        {
            lock (instances)
            {
                if (!instances.TryGetValue(typeof(T), out Facade facade))
                {
                    facade = (Facade)Activator.CreateInstance(typeof(T), true);
                    instances[typeof(T)] = facade;
                }
                return (T)facade;
            }
        }

        public void RegisterCommand(string notificationName, Func<ICommand> commandFactory)
        {
            if (!commands.ContainsKey(notificationName))
            {
                AddObserver(notificationName, commands, n => commands[notificationName]().Execute(n));
            }
            commands[notificationName] = commandFactory;
        }

        public void RegisterMediator(IMediator mediator)
        {
            if (mediators.ContainsKey(mediator.MediatorName))
            {
                return;
            }
            mediators[mediator.MediatorName] = mediator;
            foreach (string name in mediator.ListNotificationInterests() ?? new string[0])
            {
                AddObserver(name, mediator, mediator.HandleNotification);
            }
            mediator.OnRegister();
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            if (!mediators.Remove(mediatorName, out IMediator mediator))
            {
                return null;
            }
            foreach (List<KeyValuePair<object, Action<INotification>>> list in observers.Values)
            {
                list.RemoveAll(o => ReferenceEquals(o.Key, mediator));
            }
            mediator.OnRemove();
            return mediator;
        }

        public bool HasMediator(string mediatorName)
        {
            return mediators.ContainsKey(mediatorName);
        }

        /// <summary>
        /// PureMVC's Facade has no such method; here a bare delegate observes the notification,
        /// keyed by itself.
        /// </summary>
        public void AddListener(string notificationName, Action<INotification> listener)
        {
            AddObserver(notificationName, listener, listener);
        }

        public void SendNotification(string notificationName, object body = null, string type = null)
        {
            if (observers.TryGetValue(notificationName, out List<KeyValuePair<object, Action<INotification>>> list))
            {
                Notification notification = new Notification(notificationName, body, type);
                foreach (KeyValuePair<object, Action<INotification>> observer in list.ToArray())
                {
                    observer.Value(notification);
                }
            }
        }

        private void AddObserver(string notificationName, object owner, Action<INotification> action)
        {
            if (!observers.TryGetValue(notificationName, out List<KeyValuePair<object, Action<INotification>>> list))
            {
                observers[notificationName] = list = new List<KeyValuePair<object, Action<INotification>>>();
            }
            list.Add(new KeyValuePair<object, Action<INotification>>(owner, action));
        }
    }
}
