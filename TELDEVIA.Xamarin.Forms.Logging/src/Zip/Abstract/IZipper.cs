/*
 * Contract for zipping a folder's files into a given file, or one file into a returned stream,
 * with optional password.
 */
using System.IO;
using System.Threading.Tasks;
using PCLStorage;

namespace TELDEVIA.Xamarin.Forms.Logging.Zip.Abstract
{
    public interface IZipper
    {
        Task<IFile> CreateZipFromFilesInFolderAsync(IFile zipFile, IFolder folder, string password = null,
            int compressionLevel = 5);
        Task<Stream> CreateZipFromFileAsync(IFile file, string password = null,
            int compressionLevel = 5);
    }
}
