using PureMVC.Patterns.Mediator;

// The mediator of the game view.
public class GameMediator : Mediator
{
}
