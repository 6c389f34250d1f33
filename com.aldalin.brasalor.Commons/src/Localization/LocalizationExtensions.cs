namespace com.aldalin.brasalor.Commons.Localization.Extensions
{
    /// <summary>
    /// Localisation of user texts. There are no translations, so a text is returned as it is.
    /// </summary>
    public static class LocalizationExtensions
    {
        public static string Localize(this string text)
        {
            return text;
        }
    }
}
