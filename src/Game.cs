// The game's screen layout: the settlement panel on the right-hand background and its scale.
public class Game
{
    public static Game self = new Game();

    public Background bgRight = new Background();

    public class Background
    {
        public Settlement settlement = new Settlement();
    }

    public class Settlement
    {
        public float aniScale = 1f;
    }
}
