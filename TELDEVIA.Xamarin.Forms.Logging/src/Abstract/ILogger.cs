/*
 * Logging contract with a generic category entry point, level shortcuts for errors, warnings and
 * info, and named events.
 */
using System.Collections.Generic;

namespace TELDEVIA.Xamarin.Forms.Logging.Abstract
{
    public interface ILogger
    {
        void Log(string category, string message);
        void LogError(string message);
        void LogWarning(string message);
        void LogInfo(string message);

        void LogEvent(string eventName, IDictionary<string, string> details = null);
    }
}
