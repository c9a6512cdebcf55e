/*
 * Picks the .NET culture from the app's language setting if one is given, or else from the Android
 * default locale, so "en_US" becomes "en-US".
 */
using System.Globalization;
using Java.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo(string appLanguage)
        {
            var androidLocale = Locale.Default;
            return new CultureInfo(string.IsNullOrWhiteSpace(appLanguage) ? androidLocale.ToString().Replace("_", "-") : appLanguage);
        }
    }
}
