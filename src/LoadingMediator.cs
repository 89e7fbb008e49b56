/*
 * A PureMVC mediator that, once registered, finds the scene's LoadingView and passes each
 * LoadingProgress notification's body to it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;
using UnityEngine;
using VELVEREN.Command;

public class LoadingMediator : Mediator
{
	private LoadingView view;

	public override string[] ListNotificationInterests()
	{
		return new string[] { NotificationName.LoadingProgress };
	}

	// The loading progress goes to the view's bar.
	public override void HandleNotification(INotification notification)
	{
		// The body must be a boxed float, or the cast throws.
		view.reportProgress((float)notification.Body);
	}

	public override void OnRegister()
	{
		view = Object.FindObjectOfType<LoadingView>();
	}
}
