namespace VELVEREN.Entity
{
    // The names mediators are registered under on the game's facade.
    public static class MediatorName
    {
        public const string PauseMenuMediator = "PauseMenuMediator";
    }
}
