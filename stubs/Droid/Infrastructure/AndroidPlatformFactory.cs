// Stand-in for the Android head's platform factory: the MarcelloDB stand-in's session on the
// folder "db" of the app's local storage.
using System.IO;
using System.Threading.Tasks;
using MarcelloDB;
using MarcelloDB.Platform;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure
{
    public class AndroidPlatformFactory : IPlatformFactory
    {
        private static readonly object SessionLock = new object();

        /// <summary>
        /// The shared session, made on first use; set to null after disposing it to start a new one.
        /// </summary>
        public static Session SessionLazy;

        private static string DataFolder => Path.Combine(FileSystem.Current.LocalStorage.Path, "db");

        public IPlatform GetPlatform()
        {
            return new DesktopPlatform();
        }

        public Session GetSession()
        {
            lock (SessionLock)
            {
                if (SessionLazy == null)
                {
                    SessionLazy = new Session(GetPlatform(), DataFolder);
                }
                return SessionLazy;
            }
        }

        public void TruncateCollectionFile(string filename)
        {
            File.Delete(Path.Combine(DataFolder, filename));
        }

        public async Task SaveCollectionFile(string fileName, Stream stream)
        {
            Directory.CreateDirectory(DataFolder);
            using (var file = File.Create(Path.Combine(DataFolder, fileName)))
            {
                await stream.CopyToAsync(file);
            }
        }

        private class DesktopPlatform : IPlatform
        {
        }
    }
}
