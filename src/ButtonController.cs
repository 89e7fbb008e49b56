// The fire button: the bullets the player had when the level began.
public static class ButtonController
{
    public static int recordbullet;
}
