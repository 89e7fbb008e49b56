namespace VELVEREN.Data
{
    // How touch input zooms and changes the crosshair.
    public class InputCore : Singleton<InputCore>
    {
        public int zoomType;
        public int crosshairChangeType;

        public void setConfig(int zoom, int crosshairChange)
        {
            zoomType = zoom;
            crosshairChangeType = crosshairChange;
        }
    }
}
