// Switches of the build: whether entering the game is recorded (with its ad buttons), and
// whether interstitials may show on this device.
public static class StaticConstants
{
    public static bool RecordEnterGame = true;
    public static bool CanShowInterstitalAND;
    // The player's full health in battle.
    public static float maxHp = 100f;
}
