/*
 * Forwards every log call to an injected writer and, while persistence is on, also appends a
 * timestamped line to a per-day file in local storage. Persistence starts from the flag given to
 * Init and can be toggled later by PersistLogMessage broadcasts through MessagingCenter, which
 * Init subscribes to and Dispose unsubscribes from. Disk writes run on the thread pool, serialized
 * by one static mutex shared by all instances. Events skip the disk and go straight to the writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using Xamarin.Forms;

namespace TELDEVIA.Xamarin.Forms.Logging
{
    public class Logger : ILogger, IDisposable
    {
        private readonly ILogWriter _logWriter;

        private const string Warning = "WARNING";
        private const string Error = "ERROR";
        private const string Info = "INFO";
        public const string LogsFolderName = "smoothLogs";

        /// <summary>
        /// Static so appends from all loggers in the process run one at a time.
        /// </summary>
        public static Mutex LogWriteMutex = new Mutex();

        bool _shouldSave;
        public const string ZippedLogsFolderName = "zipped";

        public Logger(ILogWriter logWriter)
        {
            _logWriter = logWriter;
        }
        /// <summary>
        /// Must be called for saving or runtime toggling to work; until then _shouldSave stays
        /// false.
        /// </summary>
        public void Init(bool shouldSave = false)
        {
            MessagingCenter.Subscribe<PersistLogMessage>(this, PersistLogMessage.Name, TurnSavingOnOrOff);

            _shouldSave = shouldSave;
        }


        void TurnSavingOnOrOff(PersistLogMessage persistLogMessage)
        {
            _shouldSave = persistLogMessage.PersistLog;
        }
        public async void Log(string category, string message)
        {
            _logWriter.WriteLog(category, message);

            if (!_shouldSave) return;

            string line = $"{DateTime.Today:yyyy-MM-dd} {DateTime.Now:hh:mm:ss t z}-{category}:{message}";

            await WriteToDisk(line);
        }

        async Task WriteToDisk(string line)
        {
            await Task.Run(() =>
            {
                // The append runs synchronously on this pool thread so the mutex is acquired and
                // released on the same thread, as Mutex requires.
                LogWriteMutex.WaitOne();
                try
                {
                    AppendLineAsync(line).GetAwaiter().GetResult();
                }
                finally
                {
                    LogWriteMutex.ReleaseMutex();
                }
            });
        }

        private async Task AppendLineAsync(string line)
        {
            IFolder folder = await FileSystem.Current.LocalStorage.CreateFolderAsync(LogsFolderName, CreationCollisionOption.OpenIfExists);
            IFile file = await folder.CreateFileAsync($"{DateTime.Today:yyyy-MM-dd}.log", CreationCollisionOption.OpenIfExists);
            using (var stream = await file.OpenAsync(FileAccess.ReadAndWrite))
            using (var writer = new StreamWriter(stream))
            {
                // Opened streams start at offset zero, so seeking to the end makes the line an
                // append rather than an overwrite of the file's first bytes.
                if (stream.CanSeek)
                    stream.Seek(0, SeekOrigin.End);
                await writer.WriteLineAsync(line).ConfigureAwait(false);
            }
        }

        public virtual void LogError(string message)
        {
            Log(Error, message);
        }

        public virtual void LogWarning(string message)
        {
            Log(Warning, message);
        }

        public virtual void LogInfo(string message)
        {
            Log(Info, message);
        }

        public void LogEvent(string eventName, IDictionary<string, string> details = null)
        {
            _logWriter.SendEvent(eventName, details);
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<PersistLogMessage>(this, PersistLogMessage.Name);
        }
    }
}
