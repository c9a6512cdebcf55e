/*
 * Builds zip archives with SharpZipLib from PCLStorage files, either writing a folder's files into
 * a target file or producing an in-memory archive of a folder or a single file. Each variant sets
 * the compression level, applies a password only when it is not blank, and adds one entry per file
 * named by its cleaned file name, copied through a 4 KB buffer. Only files directly in the folder
 * are included. The memory-based variants clear IsStreamOwner so the returned MemoryStream stays
 * open after the zip stream is finished.
 */
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Logging.Zip.Abstract;

namespace TELDEVIA.Xamarin.Forms.Logging.Zip
{
    public class Zipper : IZipper
    {
        /// <summary>
        /// Returns the same zipFile it was given, after disposing the zip stream has written the
        /// archive's central directory and closed the file.
        /// </summary>
        public async Task<IFile> CreateZipFromFilesInFolderAsync(IFile zipFile, IFolder folder, string password = null, int compressionLevel = 5)
        {
            using (Stream fsOut = await zipFile.OpenAsync(FileAccess.ReadAndWrite))

            using (var zipStream = new ZipOutputStream(fsOut))
            {
                zipStream.SetLevel(compressionLevel);

                if (!string.IsNullOrWhiteSpace(password))
                {
                    zipStream.Password = password;
                }
                var files = await folder.GetFilesAsync();
                foreach (var file in files)
                {
                    var entry = new ZipEntry(ZipEntry.CleanName(file.Name));

                    zipStream.PutNextEntry(entry);

                    byte[] buffer = new byte[4096];
                    using (Stream reader = await file.OpenAsync(FileAccess.Read))
                    {
                        StreamUtils.Copy(reader, zipStream, buffer);
                    }
                    zipStream.CloseEntry();

                }
                zipStream.IsStreamOwner = true;
            }
            return zipFile;
        }

        /// <summary>
        /// Delegates entry writing to CompressFolder; disposing the zip stream then finishes the
        /// archive while leaving fsOut open for the caller.
        /// </summary>
        public async Task<Stream> CreateZipFromFilesInFolder(IFolder folder, string password = null, int compressionLevel = 5)
        {
            Stream fsOut = new MemoryStream();

            using (var zipStream = new ZipOutputStream(fsOut))
            {
                zipStream.SetLevel(compressionLevel);

                if (!string.IsNullOrWhiteSpace(password))
                {
                    zipStream.Password = password;
                }

                int folderOffset = 0;

                await CompressFolder(folder, zipStream, folderOffset);

                zipStream.IsStreamOwner = false;
            }
            return fsOut;
        }

        public async Task<Stream> CreateZipFromFileAsync(IFile file, string password = null, int compressionLevel = 5)
        {
            MemoryStream streamOut = new MemoryStream();
            ZipOutputStream zipStream = new ZipOutputStream(streamOut);
            zipStream.SetLevel(compressionLevel);

            if (!string.IsNullOrWhiteSpace(password))
            {
                zipStream.Password = password;
            }

            // Set before writing so the MemoryStream survives; Finish below writes the central
            // directory without closing it, and the caller owns the returned stream.
            zipStream.IsStreamOwner = false;

            ZipEntry entry = new ZipEntry(ZipEntry.CleanName(file.Name));

            zipStream.PutNextEntry(entry);

            byte[] buffer = new byte[4096];
            using (Stream reader = await file.OpenAsync(FileAccess.Read))
            {
                StreamUtils.Copy(reader, zipStream, buffer);
            }
            zipStream.CloseEntry();
            zipStream.Finish();

            return streamOut;

        }

        /// <summary>
        /// Writes one entry per file into the caller's open zip stream, leaving finishing and
        /// closing to the caller.
        /// </summary>
        async Task CompressFolder(IFolder folder, ZipOutputStream zipStream, int folderOffset)
        {
            var files = await folder.GetFilesAsync();
            foreach (var file in files)
            {
                var entry = new ZipEntry(ZipEntry.CleanName(file.Name));

                zipStream.PutNextEntry(entry);

                byte[] buffer = new byte[4096];
                using (Stream reader = await file.OpenAsync(FileAccess.Read))
                {
                    StreamUtils.Copy(reader, zipStream, buffer);
                }
                zipStream.CloseEntry();

            }
        }
    }
}
