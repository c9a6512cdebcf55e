/*
 * Reads named settings as text, then parses them into bool, int, double or a JSON object, so each
 * typed getter depends on GetString.
 */
using System.Globalization;
using Newtonsoft.Json;
using PCLAppConfig;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings
{
    /// <summary>
    /// The app's settings, as the App.config that the app loads into PCLAppConfig gives them.
    /// </summary>
    public class InstanceConfigurationManager : IConfigurationManager
    {
        /// <summary>
        /// One shared instance.
        /// </summary>
        public static InstanceConfigurationManager Current { get; } = new InstanceConfigurationManager();

        public string GetString(string key)
        {
            // The null-conditional yields null instead of throwing when no settings are loaded.
            return ConfigurationManager.AppSettings?[key];
        }

        public bool GetBool(string key)
        {
            // A missing key throws ArgumentNullException; only "true" or "false", in any case,
            // parse.
            return bool.Parse(GetString(key));
        }

        public int GetInt(string key)
        {
            // The invariant culture makes parsing independent of the device's locale; like
            // GetBool, a missing key throws.
            return int.Parse(GetString(key), CultureInfo.InvariantCulture);
        }

        public double GetDouble(string key)
        {
            // "3.25" parses to 3.25 even where the device uses a comma as decimal separator.
            return double.Parse(GetString(key), CultureInfo.InvariantCulture);
        }

        public T GetObject<T>(string key) where T : class
        {
            var value = GetString(key);
            // A missing key gives null rather than an exception, unlike the number and bool
            // getters.
            return value == null ? null : JsonConvert.DeserializeObject<T>(value);
        }
    }
}
