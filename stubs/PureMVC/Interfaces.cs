// Stand-in for PureMVC's interfaces (PureMVC not available): notifications, commands, mediators and the facade.
using System;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; set; }
        string Type { get; set; }
    }

    public interface ICommand
    {
        void Execute(INotification notification);
    }

    /// <summary>
    /// PureMVC's IMediator also has a ViewComponent property, which this interface lacks.
    /// </summary>
    public interface IMediator
    {
        string MediatorName { get; }
        string[] ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }

    public interface IFacade
    {
        void RegisterCommand(string notificationName, Func<ICommand> commandFactory);
        void RegisterMediator(IMediator mediator);
        IMediator RemoveMediator(string mediatorName);
        bool HasMediator(string mediatorName);
        void SendNotification(string notificationName, object body = null, string type = null);
    }
}
