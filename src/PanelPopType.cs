// The panels a video view can be opened from.
public enum PanelPopType
{
    BackpackPop
}
