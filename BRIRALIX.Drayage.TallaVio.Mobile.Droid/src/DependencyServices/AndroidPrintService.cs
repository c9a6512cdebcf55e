/*
 * Prints a PDF passed in as a stream on Android. PrintPdfFile copies the stream to a file in the
 * app's personal folder, then passes that file's path to CustomPrintDocumentAdapter and starts a
 * print job through the system PrintManager. The print framework then calls the adapter: OnLayout
 * describes the document, and OnWrite copies the saved file byte for byte into the descriptor the
 * framework supplies. The file is read by path at that later point, so it has to be on disk before
 * Print is called.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Print;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    public class AndroidPrintService : IPrintService
    {
        public void PrintPdfFile(System.IO.Stream file, string fileName)
        {
            try
            {
                // Rewinds seekable streams so the whole PDF is copied even if the caller already
                // read from it; a non-seekable stream is copied from its current position.
                if (file.CanSeek)
                    file.Position = 0;
                var externalRootDir = System.IO.Path.Combine(System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal), fileName);
                // File.Create replaces any earlier file with the same name, and the using block
                // closes it before the adapter reads it back.
                using (var fileStream = System.IO.File.Create(externalRootDir))
                {
                    file.CopyTo(fileStream);
                }
                var filePath = externalRootDir;
                // The print service is looked up from the current activity, so this has to run
                // while an activity is in front.
                var printManager = (PrintManager)Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.GetSystemService(Context.PrintService);
                var printDocumentAdapter = new CustomPrintDocumentAdapter(filePath);
                printManager.Print(fileName, printDocumentAdapter, null);
                // The caller's stream is disposed only after the print job has been started; the
                // copy on disk is what gets printed.
                file.Dispose();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
    public class CustomPrintDocumentAdapter : PrintDocumentAdapter
    {
        public CustomPrintDocumentAdapter() { }
        internal CustomPrintDocumentAdapter(string fileDesc)
        {
            FileToPrint = fileDesc;
        }
        internal string FileToPrint { get; set; }
        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            if (cancellationSignal.IsCanceled)
            {
                // A cancelled layout is reported back and no document info is built.
                callback.OnLayoutCancelled();
                return;
            }
            var pdi = new PrintDocumentInfo.Builder(FileToPrint).SetContentType(PrintContentType.Document).Build();

            // Passing true tells the framework the content changed, so it goes on to ask for an
            // OnWrite.
            callback.OnLayoutFinished(pdi, true);
        }
        public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            
            Java.IO.InputStream input = null;
            Java.IO.OutputStream output = null;

            try
            {
                input = new Java.IO.FileInputStream(FileToPrint);
                output = new Java.IO.FileOutputStream(destination.FileDescriptor);

                var buf = new byte[1024];
                int bytesRead;

                // Copies in 1024-byte chunks until Read returns zero or less, which marks the end
                // of the file.
                while ((bytesRead = input.Read(buf)) > 0)
                {
                    output.Write(buf, 0, bytesRead);
                }

                // Reports all pages as written, whatever ranges were asked for, since the whole
                // PDF file is copied unchanged.
                callback.OnWriteFinished(new[] { PageRange.AllPages });
            }
            catch (Java.IO.FileNotFoundException) { }
            catch (System.Exception) { }
            finally
            {
                try
                {
                    input?.Close();
                    output?.Close();
                }
                catch (Java.IO.IOException e) { e.PrintStackTrace(); }
            }
        }

     
    }
}
