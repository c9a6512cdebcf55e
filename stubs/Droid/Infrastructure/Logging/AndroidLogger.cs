// Stand-in for the Android head's log writer: the device log is this console and the file
// "device.log" in the app's local storage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure.Logging
{
    public class AndroidLogger : ILogWriter
    {
        private static readonly object FileLock = new object();

        public void WriteLog(string category, string message)
        {
            Write($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {category}: {message}");
        }

        public void SendEvent(string eventName, IDictionary<string, string> details)
        {
            var detailText = details == null ? string.Empty : string.Join(", ", details.Select(d => $"{d.Key}={d.Value}"));
            Write($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} EVENT: {eventName} {detailText}");
        }

        private static void Write(string line)
        {
            Console.WriteLine(line);
            lock (FileLock)
            {
                File.AppendAllText(Path.Combine(FileSystem.Current.LocalStorage.Path, "device.log"), line + Environment.NewLine);
            }
        }
    }
}
