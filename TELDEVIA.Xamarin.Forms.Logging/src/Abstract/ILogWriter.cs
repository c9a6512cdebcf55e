/*
 * Contract for the sink receiving log lines and named events with details.
 */
using System.Collections.Generic;

namespace TELDEVIA.Xamarin.Forms.Logging.Abstract
{
    public interface ILogWriter
    {
        void WriteLog(string category, string message);
        void SendEvent(string eventName, IDictionary<string, string> details);
    }
}
