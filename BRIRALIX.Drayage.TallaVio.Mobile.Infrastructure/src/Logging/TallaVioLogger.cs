/*
 * Sends every message to an injected log writer and, while saving is on, also appends a
 * timestamped line to a daily file in a logs folder under the share folder. Saving starts on.
 * PersistLogMessage notifications on the Xamarin.Forms MessagingCenter switch it, and each one
 * also starts deletion of daily files older than ten days. A static one-slot semaphore orders disk
 * writes from every instance, and file errors go to the log writer rather than being thrown.
 * Dispose ends the subscription.
 */
using System;
using System.Threading;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging
{
    public class TallaVioLogger : ILogger, IDisposable
    {
        private const string Warning = "WARNING";
        private const string Error = "ERROR";
        private const string Info = "INFO";

        public const string LogsFolderName = "TallaVioLogs";
        public const string ZippedLogsFolderName = "TallaVioLog";

        private readonly IFolderProvider _folderProvider;
        private readonly ILogWriter _logWriter;

        /// <summary>
        /// The log write mutex
        /// </summary>
        public static volatile Mutex LogWriteMutex = new Mutex(true);

        /// <summary>
        /// Serialises disk writes across threads and awaits
        /// </summary>
        private static readonly SemaphoreSlim WriteLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Indicates if we should save the log to disk
        /// </summary>
        private bool _shouldSave;

        /// <summary>
        /// Subscribes this instance under the "PersistLogMessage" name. Dispose removes the
        /// subscription using the same message type and name.
        /// </summary>
        public TallaVioLogger(ILogWriter logWriter, IFolderProvider folderProvider)
        {
            _logWriter = logWriter;
            _folderProvider = folderProvider;
            Xamarin.Forms.MessagingCenter.Subscribe<PersistLogMessage>(
                this,
                "PersistLogMessage",
                TurnSavingOnOrOff);
            _shouldSave = true;
        }

        public void Dispose()
        {
            Xamarin.Forms.MessagingCenter.Unsubscribe<PersistLogMessage>(
                this,
                "PersistLogMessage");
        }

        /// <summary>
        /// As async void, Log gives the caller nothing to await: it returns at the first await and
        /// the disk write finishes later. WriteToDisk catches its own exceptions.
        /// </summary>
        public async void Log(string category, string message)
        {
            _logWriter.WriteLog(category, message);
            // The writer always gets the message. Only the disk copy depends on the flag.
            if (!_shouldSave)
            {
                return;
            }

            // The date comes from Today and the time from Now. hh is the 12-hour clock, t is the
            // first letter of the AM/PM designator and z is the hour offset, giving text such as
            // "03:15:42 P +2-ERROR:message".
            var logLine = $"{DateTime.Today:yyyy-MM-dd} {DateTime.Now:hh:mm:ss t z}-{category}:{message}";
            await WriteToDisk(logLine);
        }

        public virtual void LogError(string message) => Log(Error, message);

        public virtual void LogWarning(string message) => Log(Warning, message);

        public virtual void LogInfo(string message) => Log(Info, message);

        /// <summary>
        /// Events skip the disk file and the saving flag.
        /// </summary>
        public void LogEvent(string eventName, System.Collections.Generic.IDictionary<string, string> details = null)
        {
            _logWriter.SendEvent(eventName, details);
        }

        private void TurnSavingOnOrOff(PersistLogMessage persistLogMessage)
        {
            _shouldSave = persistLogMessage.PersistLog;
            // Cleanup starts without being awaited, so the handler returns before any old file is
            // deleted.
            CleanUpLogsOlderThanNdaysAsync();
        }

        private async System.Threading.Tasks.Task WriteToDisk(string line)
        {
            // Waits asynchronously for any earlier write to finish, so writes to the file never overlap.
            await WriteLock.WaitAsync().ConfigureAwait(false);
            try
            {

                // The share folder path is resolved on every write, and the logs subfolder is
                // opened or created, so a deleted folder comes back on the next write.
                var shareFolder = await FileSystem.Current.GetFolderFromPathAsync(_folderProvider.GetFolderForShare()).ConfigureAwait(false);

                var logsFolder = await shareFolder.CreateFolderAsync(LogsFolderName,
                                                    CreationCollisionOption.OpenIfExists).ConfigureAwait(false);

                // Naming the file by day puts each day's lines in one file, and
                // CleanUpLogsOlderThanNdaysAsync parses the name back into a date.
                var logFilename = $"{DateTime.Today:yyyy-MM-dd}.log";

                using (var stream = await (await logsFolder.CreateFileAsync(logFilename,
                                               CreationCollisionOption.OpenIfExists).ConfigureAwait(false))
                                           .OpenAsync(FileAccess.ReadAndWrite).ConfigureAwait(false))
                {
                    using (var streamWriter = new System.IO.StreamWriter(stream))
                    {
                        // The stream opens at its start, so seeking to the end makes the line an
                        // append rather than an overwrite of earlier text.
                        if (stream.CanSeek)
                        {
                            stream.Seek(0, System.IO.SeekOrigin.End);
                        }
                        await streamWriter.WriteLineAsync(line).ConfigureAwait(false);
                    }
                }

            }
            catch (Exception e)
            {
                // Failures go straight to the writer, not through Log, so a disk error cannot
                // start another disk write.
                _logWriter.WriteLog(Error, e.ToString());
            }
            finally
            {
                // Releasing in finally keeps the semaphore free after an exception; without it
                // every later write would wait forever.
                WriteLock.Release();
            }
        }

        private async System.Threading.Tasks.Task CleanUpLogsOlderThanNdaysAsync()
        {
            try
            {
                const string value = "10";
                var numberOfDaysToKeepLogs = int.Parse(value);
                var folder = await FileSystem.Current.GetFolderFromPathAsync(_folderProvider.GetFolderForShare()).ConfigureAwait(false);
                var finalFolder = await folder.CreateFolderAsync(LogsFolderName,
                                                          CreationCollisionOption.OpenIfExists).ConfigureAwait(false);
                var fileList = await finalFolder.GetFilesAsync();
                foreach (var file in fileList)
                {
                    // Parses the part of the name before the first dot as yyyy-MM-dd. A name
                    // without a dot or that date shape throws, and the outer catch then ends the
                    // loop, leaving the remaining files as they are.
                    var fileDate = DateTime.ParseExact(file.Name.Substring(0, file.Name.IndexOf('.')), "yyyy-MM-dd",
                        System.Globalization.CultureInfo.CurrentCulture);
                    // Days counts whole days. With 10, a file from 11 days ago is deleted and one
                    // from exactly 10 days ago is kept.
                    if ((DateTime.Today - fileDate).Days > numberOfDaysToKeepLogs)
                    {
                        await file.DeleteAsync();
                    }
                }
            }
            catch (Exception e)
            {
                _logWriter.WriteLog(Error, e.ToString());
            }
        }
    }
}
