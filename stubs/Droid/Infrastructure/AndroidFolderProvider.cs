// Stand-in for the Android head's folder provider: the device's documents folder is the folder
// "Documents" of the app's local storage, and images are kept as they come (the device also
// turns them to grey JPEGs, which needs its imaging library).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using PCLStorage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure
{
    public class AndroidFolderProvider : IFolderProvider
    {
        public string GetFolderForShare()
        {
            return Directory.CreateDirectory(Path.Combine(FileSystem.Current.LocalStorage.Path, "Documents")).FullName;
        }

        public async Task<string> StoreImageAsync(string proNumber, string filename, byte[] imageData)
        {
            var filePath = Path.Combine(GetFolderForShare(), filename + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg");
            await File.WriteAllBytesAsync(filePath, imageData);
            return filePath;
        }

        public Task<string> StoreImageAsync(string proNumber, string filename, object bitmap)
        {
            return StoreImageAsync(proNumber, filename, ObjectToByteArray(bitmap));
        }

        public bool DeleteImage(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
            return true;
        }

        public bool DeleteDirectory(string path)
        {
            var pathFolder = string.Join("/", path.Split('/').Where(n => !n.Contains(".")));
            if (!Directory.Exists(pathFolder))
            {
                return DeleteImage(pathFolder);
            }
            if (Directory.EnumerateFileSystemEntries(pathFolder).Any())
            {
                return false;
            }
            Directory.Delete(pathFolder);
            return true;
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public byte[] ObjectToByteArray(object obj)
        {
            return obj as byte[] ?? new byte[0];
        }
    }
}
