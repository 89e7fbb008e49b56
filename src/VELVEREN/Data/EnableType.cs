namespace VELVEREN.Data
{
    // The on/off settings SettingProxy keeps.
    public enum EnableType
    {
        control_left_hand,
        axis_visible,
        color_space
    }
}
