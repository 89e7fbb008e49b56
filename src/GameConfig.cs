// The running game's configuration, among it the battle mediator.
public class GameConfig
{
    public static readonly GameConfig Instance = new GameConfig();
    public ShootMediator mMediator;
    // The mode the challenge list shows.
    public static GameMode currentGameMode = GameMode.DEFAULT;
    // The store page where the player rates the game.
    public static string urlComment = "market://details?id=" + UnityEngine.Application.identifier;
}
