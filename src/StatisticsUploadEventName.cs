// The names of the UI events reported to the statistics.
public static class StatisticsUploadEventName
{
    public const string button_click = "button_click";
    public const string ui_enter = "ui_enter";
    public const string error = "error";
    public const string uisuccess = "uisuccess";
    public const string enter_panel = "enter_panel";
}
