// Stand-in for the Android head's share sheet: the shared file is copied into the folder "Shared"
// of the app's local storage and its path printed.
using System;
using System.IO;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging.Share;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers
{
    public class AndroidShareManager : IShareManager
    {
        public void ShareFile(IFile file)
        {
            var folder = Directory.CreateDirectory(Path.Combine(FileSystem.Current.LocalStorage.Path, "Shared")).FullName;
            var sharedPath = Path.Combine(folder, file.Name);
            File.Copy(file.Path, sharedPath, true);
            Console.WriteLine($"Shared: {sharedPath}");
        }
    }
}
