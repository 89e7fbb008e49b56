// Runs a tween at the game's time scale: at 0 (the game paused) it runs on unscaled time instead.
public static class LTDescrExtensions
{
    public static LTDescr LTSetTimeScale(this LTDescr descr, float timeScale)
    {
        return descr.setIgnoreTimeScale(timeScale == 0f);
    }
}
