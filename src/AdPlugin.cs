// The native ad plugin's banner: shown or hidden at the bottom of the screen.
public class AdPlugin
{
    public class Banner
    {
        public static Banner instance = new Banner();

        public bool Visible { get; private set; }

        public void Show()
        {
            Visible = true;
        }
    }
}
