// Fixed texts of the interface.
public static class LanguageText
{
    public const string txt_UI_check_NetWork = "Please check the network";
}
