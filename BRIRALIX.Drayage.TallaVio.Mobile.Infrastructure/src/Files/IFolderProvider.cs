/*
 * Contract for local file storage. It stores image data under a PRO number and file name and
 * returns a string asynchronously. It also deletes files, checks that they exist, and turns
 * objects into bytes.
 */
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files
{
    public interface IFolderProvider
    {
        string GetFolderForShare();

        Task<string> StoreImageAsync(string proNumber, string filename, byte[] imageData);
        Task<string> StoreImageAsync(string proNumber, string filename, object bitmap);

        bool DeleteImage(string path);
        bool DeleteDirectory(string path);

        bool FileExists(string path);

        byte[] ObjectToByteArray(object obj);
    }
}
