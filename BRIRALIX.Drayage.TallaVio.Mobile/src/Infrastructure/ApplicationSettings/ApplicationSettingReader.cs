/*
 * Reads app settings from the App.config embedded in the assembly that holds the App type, loading
 * it into PCLAppConfig's ConfigurationManager on first use.
 */
using System.Reflection;

using BRIRALIX.Drayage.TallaVio.Mobile.Common.ApplicationSettings.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ApplicationSettings
{
    public class ApplicationSettingReader : IApplicationSettingsReader
    {
        private static readonly object InitLock = new object();
        private static bool _isInitialized;

        /// <summary>
        /// Initializes lazily, so callers need not call Init first; the flag is static, so the file
        /// is loaded once per process whichever instance is used.
        /// </summary>
        public string Get(string key)
        {
            if (!_isInitialized)
            {
                Init();
            }

            return PCLAppConfig.ConfigurationManager.AppSettings[key];
        }

        public void Init()
        {
            if (_isInitialized)
            {
                return;
            }

            lock (InitLock)
            {
                var currentAssembly = typeof(Mobile.App).GetTypeInfo().Assembly;

                PCLAppConfig.ConfigurationManager.Initialise(currentAssembly.GetManifestResourceStream("BRIRALIX.Drayage.TallaVio.Mobile.App.config"));
                _isInitialized = true;
            }
        }
    }
}
