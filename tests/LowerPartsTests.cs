/*
 * Checks small parts of the app one at a time: the file logger and the zipper, the persistent move
 * repository, the settings-backed Crypto, and the container check digit. The logger test waits for
 * the day's log file to contain the entry, then zips the log folder and reads the entry back out
 * of the archive. The repository test disposes the shared session between writing and reading, so
 * the reads come from storage and not from the open session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Logging.Zip;
using Xunit;

namespace TallaVio.Tests
{
    public class LowerPartsTests
    {
        /// <summary>
        /// Echoes each log line to the console and drops events.
        /// </summary>
        private class ConsoleWriter : ILogWriter
        {
            public void WriteLog(string category, string message) => Console.WriteLine($"{category}: {message}");

            public void SendEvent(string eventName, IDictionary<string, string> details)
            {
            }
        }

        [Fact]
        public async Task LoggerWritesTheDaysLogAndZipperPacksTheLogFolder()
        {
            var logger = new Logger(new ConsoleWriter());
            logger.Init(true);
            logger.LogError("container refused");

            // Today's log file is named after the date in yyyy-MM-dd form.
            var logName = $"{DateTime.Today:yyyy-MM-dd}.log";
            var folder = await FileSystem.Current.LocalStorage.CreateFolderAsync(Logger.LogsFolderName, CreationCollisionOption.OpenIfExists);
            var logPath = Path.Combine(folder.Path, logName);
            // Polls up to 50 times, 100 ms apart (about 5 seconds), because the line may show up
            // in the file after LogError returns.
            for (var i = 0; i < 50 && !(File.Exists(logPath) && File.ReadAllText(logPath).Contains("ERROR:container refused")); i++)
            {
                await Task.Delay(100);
            }
            Assert.Contains("ERROR:container refused", File.ReadAllText(logPath));

            // ReplaceExisting keeps an archive left from an earlier run out of this check.
            var zipFile = await FileSystem.Current.LocalStorage.CreateFileAsync("logs.zip", CreationCollisionOption.ReplaceExisting);
            await new Zipper().CreateZipFromFilesInFolderAsync(zipFile, folder);

            using (var zip = ZipFile.OpenRead(zipFile.Path))
            using (var reader = new StreamReader(zip.Entries.Single(e => e.Name == logName).Open()))
            {
                Assert.Contains("ERROR:container refused", reader.ReadToEnd());
            }
        }

        [Fact]
        public void RepositoryKeepsItsObjectsAcrossSessions()
        {
            var moves = new MoveDetailRepository(new AndroidPlatformFactory());
            moves.Add(new BEMoveDetail { ExternalMoveId = "WO-1", MoveStatus = BEMoveDetail.STATUS_ASSIGNED, OriginName = "Port" });
            moves.Add(new BEMoveDetail { ExternalMoveId = "WO-2", MoveStatus = BEMoveDetail.STATUS_PLANNED });
            var started = (BEMoveDetail)moves.FindByKey("WO-1");
            started.MoveStatus = BEMoveDetail.STATUS_STARTED;
            // Update stores the changed status, so the query below finds WO-1 as started.
            moves.Update(started);
            moves.Delete("WO-2");

            // Disposing and clearing the shared session makes the next factory open a new one, so
            // the reads below come back from storage.
            AndroidPlatformFactory.SessionLazy.Dispose();
            AndroidPlatformFactory.SessionLazy = null;
            var reopened = new MoveDetailRepository(new AndroidPlatformFactory());

            var stored = reopened.FindAll(m => m.MoveStatus == BEMoveDetail.STATUS_STARTED && m.OriginName == "Port").Single();
            Assert.Equal("WO-1", stored.ExternalMoveId);
            Assert.Equal("Port", stored.OriginName);
            Assert.Null(reopened.FindByKey("WO-2"));
        }

        [Fact]
        public void CryptoDecryptsWithTheKeyItKeepsInSettings()
        {
            // Init is called again before decrypting; decryption works only if the second Init
            // picks up the key the first one kept in settings.
            Crypto.Init();
            var encrypted = Crypto.Encrypt("driver-password");
            Assert.NotEqual("driver-password", encrypted);

            Crypto.Init();
            Assert.Equal("driver-password", Crypto.Decrypt(encrypted));
        }

        /// <summary>
        /// Both rows agree with the ISO 6346 check digit: CSQU305438 weighs 13,30,28,32,3,0,5,4,3,8
        /// by 1,2,4…512 for 6185, and 6185 mod 11 is 3; CSQU100008 sums to 4553, remainder 10,
        /// which is written as 0.
        /// </summary>
        [Theory]
        [InlineData("CSQU305438", 3)]
        [InlineData("CSQU100008", 0)]
        public void CheckDigitOfContainerNumbers(string ownerAndSerial, int checkDigit)
        {
            Assert.Equal(checkDigit, CodeUtils.CalculateCheckDigit(ownerAndSerial));
        }
    }
}
