using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// Platform service giving the culture for the app language (see LocalizationConfig.GetCurrentCulture).
    /// </summary>
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo(string appLanguage);
    }
}
