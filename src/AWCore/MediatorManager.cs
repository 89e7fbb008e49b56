namespace AWCore
{
    // The game's mediator set (Core.MediatorMgr); the mediators themselves are registered on the facade.
    public class MediatorManager
    {
    }
}
