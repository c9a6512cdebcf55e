// Stand-in for the Android head's print service (BRIRALIX.Drayage.TallaVio.Mobile.Droid/src/DependencyServices/AndroidPrintService.cs):
// the document is copied under its name to the app's own folder, as on Android, and that file is
// handed to the printer, which here prints its path.
using System;
using System.IO;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using PCLStorage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    public class AndroidPrintService : IPrintService
    {
        public void PrintPdfFile(Stream file, string fileName)
        {
            if (file.CanSeek)
                file.Position = 0;
            var path = Path.Combine(FileSystem.Current.LocalStorage.Path, fileName);
            using (var fileStream = File.Create(path))
            {
                file.CopyTo(fileStream);
            }
            Console.WriteLine($"Print: {path}");
            file.Dispose();
        }
    }
}
