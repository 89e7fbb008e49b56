using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;

public class LoadingMediator : Mediator
{
	private LoadingView view;

	/// <summary>
	/// PureMVC routes only the notification names returned here to HandleNotification.
	/// </summary>
	public override string[] ListNotificationInterests()
	{
		return null;
	}

	public override void HandleNotification(INotification notification)
	{
	}
}
