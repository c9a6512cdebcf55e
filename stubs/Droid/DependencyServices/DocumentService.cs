// Stand-in for the Android head's document service (BRIRALIX.Drayage.TallaVio.Mobile.Droid/src/DependencyServices/DocumentService.cs):
// a document is written under its file name to the app's documents folder (the folder the folder
// provider's stand-in shares from) and handed to the device to open, which here prints its path.
// As on Android, WriteDataToCache returns an empty string.
using System;
using System.IO;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    public class DocumentService : IDocumentService
    {
        public void DownloadDocumentWithByteArray(string fileName, string docExtension, byte[] binaryData, string mimetype)
        {
            WriteDataToCache(fileName, binaryData, mimetype);
        }

        public string WriteDataToCache(string fileName, byte[] binaryData, string mimetype)
        {
            var path = Path.Combine(new AndroidFolderProvider().GetFolderForShare(), fileName);
            File.WriteAllBytes(path, binaryData);
            Device.OpenUri(new Uri(path));
            return string.Empty;
        }
    }
}
