// Stand-in for the Android head's localisation: the device's language is this machine's culture.
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo(string appLanguage)
        {
            return string.IsNullOrWhiteSpace(appLanguage) ? CultureInfo.CurrentUICulture : new CultureInfo(appLanguage);
        }
    }
}
