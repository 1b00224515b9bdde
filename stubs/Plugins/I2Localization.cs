// Stand-in for I2 Localization's manager: it holds the current language's name.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }
}
