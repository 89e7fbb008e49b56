// Stand-in for I2 Localization's LocalizationManager (I2.Loc): no translations here, so a term comes back as itself.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string GetTranslationEx(string category, int id)
        {
            return category + "/" + id;
        }
    }
}
