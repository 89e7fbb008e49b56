/*
 * A PureMVC mediator that lists no notification interests and ignores any notification.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;

public class QuitMediator : Mediator
{
	private QuitView view;

	public override string[] ListNotificationInterests()
	{
		return null;
	}

	public override void HandleNotification(INotification notification)
	{
	}
}
