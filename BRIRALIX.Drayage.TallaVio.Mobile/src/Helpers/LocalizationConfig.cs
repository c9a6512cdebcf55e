using System.Globalization;
using Xamarin.Forms;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Localization;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// The app language chosen on the login tabs (0 = English, the left tab; 1 = Spanish), kept in
    /// the persistent storage so that it survives a restart.
    /// </summary>
    public class LocalizationConfig
    {
        private const string SelectedLanguageKey = "SelectedLanguage";

        private readonly IPersistentStorageManager _storageManager;

        public LocalizationConfig(IPersistentStorageManager storageManager)
        {
            _storageManager = storageManager;
        }

        /// <summary>
        /// Setting it stores the choice, switches the resources' culture and sends CultureChangedMessage.
        /// </summary>
        public int SelectedLanguage
        {
            get { return _storageManager.ReadValue<int>(SelectedLanguageKey); }
            set
            {
                _storageManager.AddValue(SelectedLanguageKey, value);
                InitLanguage();
                MessagingCenter.Send(new CultureChangedMessage(GetCurrentCulture()), CultureChangedMessage.Name);
            }
        }

        public string GetCurrentCulture()
        {
            return SelectedLanguage == 0 ? "en" : "es";
        }

        public void InitLanguage()
        {
            AppResources.Culture = new CultureInfo(GetCurrentCulture());
        }
    }
}
