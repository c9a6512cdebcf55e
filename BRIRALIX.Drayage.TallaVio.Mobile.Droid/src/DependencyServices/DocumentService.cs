/*
 * Saves, deletes and downloads documents in the app-specific external Documents folder and hands
 * finished files to a viewer app through a view intent. DownloadDocument creates an off-screen
 * WebView whose MyWebviewClient sends the first intercepted navigation to DownloadManager. When
 * the download-complete receiver fires, it opens the file by docName, so that name must match the
 * saved file. DownloadFile, IsDownloadFileExist and GetBinaryContent work in the Personal special
 * folder instead.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Webkit;
using Android.Widget;
using System;
using System.IO;
using Xamarin.Forms;
using Java.IO;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Uri = Android.Net.Uri;
using Android.Net;
using Android.Provider;
using DownloadManager = Android.App.DownloadManager;
using Environment = Android.OS.Environment;
using File = Java.IO.File;
using WebView = Android.Webkit.WebView;
using Plugin.CurrentActivity;
using Android.App;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;

[assembly: Dependency(typeof(BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices.DocumentService))]
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// This is the application context rather than an activity, so any activity started from it
        /// needs the NewTask flag, which the intents below add.
        /// </summary>
        Context mContext = Android.App.Application.Context;
        public DocumentService()
        {

        }

        /// <summary>
        /// Nothing happens if the name is blank or the file is missing from the external Documents
        /// folder.
        /// </summary>
        public void DeleteDocumentFromDocsDirectory(string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var f = new Java.IO.File(System.IO.Path.Combine(mContext.GetExternalFilesDir(Environment.DirectoryDocuments).ToString(), fileName));

                if (f.Exists())
                {
                    f.Delete();
                }
            }
        }

        public void DownloadDocument(string url, string docName, string docExtension)
        {
            // The WebView is never attached to a layout; it exists so MyWebviewClient can
            // intercept its navigation and forward its cookies to the download.
            var webView = new WebView(mContext);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.UseWideViewPort = true;
            webView.Settings.SetPluginState(WebSettings.PluginState.On);
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new MyWebviewClient(mContext, webView, docName, docExtension));
            webView.LoadUrl(url);

        }



        public void DownloadDocumentWithByteArray(string fileName, string docExtension , byte[] binaryData, string mimetype)
        {
            // WriteDataToCache saves the bytes and launches the viewer chooser itself, before this
            // WebView is created.
            string internalPath = WriteDataToCache(fileName, binaryData, mimetype);
            var webView = new WebView(mContext);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.UseWideViewPort = true;
            webView.Settings.SetPluginState(WebSettings.PluginState.On);
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new MyWebviewClient(mContext, webView, fileName, docExtension));
            webView.LoadUrl(internalPath);
        }

        /// <summary>
        /// Writes the bytes to the external Documents folder, replacing any same-named file, then
        /// offers the file to viewer apps; string.Empty is returned on every path.
        /// </summary>
        public string WriteDataToCache(String fileName, byte[] binaryData, string mimetype)
        {
            try
            {

                String documentPath1 = System.IO.Path.Combine(mContext.GetExternalFilesDir(Environment.DirectoryDocuments).ToString(), fileName);
                File f = new File(documentPath1);
                if (f.Exists())
                {
                    f.Delete();
                }
                System.IO.File.WriteAllBytes(documentPath1, binaryData);

                File f1 = new File(mContext.GetExternalFilesDir(Environment.DirectoryDocuments), fileName);

                if (f1.Exists())
                {
                    Uri uri;
                    if ((int)Build.VERSION.SdkInt >= 24)
                    {
                        uri = FileProvider.GetUriForFile(mContext, Android.App.Application.Context.PackageName + ".fileprovider", f1);
                    }
                    else
                    {
                        uri = Android.Net.Uri.FromFile(f1);
                    }

                    Intent intent1 = new Intent(Intent.ActionView);
                    intent1.SetDataAndType(uri, mimetype);
                    // The grants let the receiving app open the content URI without holding
                    // storage permission itself.
                    intent1.AddFlags(ActivityFlags.GrantReadUriPermission);
                    intent1.AddFlags(ActivityFlags.GrantWriteUriPermission);
                    intent1.AddFlags(ActivityFlags.NewTask | ActivityFlags.NewDocument);
                    CrossCurrentActivity.Current.Activity.StartActivity(Intent.CreateChooser(intent1, AppResources.fileviewer_heading));
                }


            }
            catch (Android.Content.ActivityNotFoundException exception)
            {
                // Reached when no activity can handle the view intent; the user gets a toast
                // instead of a crash.
                Toast.MakeText(mContext, AppResources.android_preview_no_application_found, ToastLength.Long).Show();
            }

            return string.Empty;
        }

        public string DownloadFile(string filename, byte[] bytes)
        {
            string filePath = string.Empty;
            // If the Personal folder does not exist, nothing is written and an empty path is
            // returned.
            string downloadPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (System.IO.Directory.Exists(downloadPath))
            {
                filePath = System.IO.Path.Combine(downloadPath, filename);
                System.IO.File.WriteAllBytes(filePath, bytes);

                // The file is read back and a second copy is written to the root of external
                // storage and made readable; the returned path is still the Personal copy.
                byte[] recBytes = System.IO.File.ReadAllBytes(filePath);
                string path1 = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + filename;
                System.IO.File.WriteAllBytes(path1, recBytes);

                var file = new Java.IO.File(path1);
                file.SetReadable(true);



            }

            return filePath;
        }

        public bool IsDownloadFileExist(string filename)
        {
            var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), filename);

            if (System.IO.File.Exists(path) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: 3 bytes encode to 4 Base64 characters. An empty file and a missing file both
        /// yield string.Empty, so callers cannot tell them apart.
        /// </summary>
        public string GetBinaryContent(string filename)
        {
            string downloadPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var path = System.IO.Path.Combine(downloadPath, filename);
            if (System.IO.File.Exists(path) == true)
            {
                Byte[] file_bytes = System.IO.File.ReadAllBytes(path);
                string encoded = Convert.ToBase64String(file_bytes);
                return encoded;
            }
            else
            {
                return string.Empty;
            }
        }

    }

    /// <summary>
    /// Turns the first navigation URL into a DownloadManager request and opens the saved file when
    /// the completion broadcast arrives; each instance handles one download.
    /// </summary>
    public class MyWebviewClient : WebViewClient
    {
        Context mContext;
        WebView mWebView;
        string mDocName;
        /// <summary>
        /// Filled from DocumentService's docExtension argument and used as the MIME type of both
        /// the download request and the view intent.
        /// </summary>
        string mimeType;
        DownloadBroadCastReceiver onComplete;
        Toast loadingToast;
        EventHandler downloaded_event;
        bool isLoadingPdfUrl = false;

        public MyWebviewClient(Context context, WebView webView, string docName, string mimeType)
        {
            mContext = context;
            mWebView = webView;
            mDocName = docName;
            this.mimeType = mimeType;
            loadingToast = Toast.MakeText(mContext,AppResources.loading_toast_text, ToastLength.Long);
            loadingToast.Show();
            mWebView.SetWebViewClient(this);
        }


        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return shouldOverrideUrlLoading(url);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        { //Android N and above
            Uri uri = request.Url;
            return shouldOverrideUrlLoading(uri.ToString());
        }

        private bool shouldOverrideUrlLoading(string url)
        {
            try
            {
                // Only the first intercepted URL is downloaded, and returning true stops the
                // WebView from loading it. Once isLoadingPdfUrl is set, later URLs return false
                // and load normally.
                if (isLoadingPdfUrl == false)
                {
                    onComplete = new DownloadBroadCastReceiver();
                    // The receiver is registered before the request is enqueued and unregistered
                    // in OnDownloadCompletedAction's finally block.
                    mContext.RegisterReceiver(onComplete, new IntentFilter(DownloadManager.ActionDownloadComplete));
                    var args = new DownloadEventArgs();
                    args.RedirectUrl = url;
                    // The lambda captures args holding the intercepted URL and passes them to the
                    // handler, whatever event args the receiver raises.
                    downloaded_event = (sender, e) => OnDownloadCompletedAction(sender, args);
                    onComplete.OnDownloadComplete -= downloaded_event;
                    onComplete.OnDownloadComplete += downloaded_event;
                    DownloadManager.Request request = new DownloadManager.Request(Uri.Parse(url));
                    request.SetMimeType(mimeType);
                    // Forwards the WebView's cookies for this URL, so a server that requires a
                    // session sees the same one.
                    string cookie = CookieManager.Instance.GetCookie(url);
                    request.AddRequestHeader("cookie", cookie);
                    request.SetTitle(mDocName);
                    

                    if ((int)Build.VERSION.SdkInt >= 11)
                    {
                        request.AllowScanningByMediaScanner();
                        request.SetNotificationVisibility(DownloadVisibility.Hidden);
                    }

                    File f = new File(mContext.GetExternalFilesDir(Environment.DirectoryDocuments), mDocName);

                    // Removing an old copy keeps the download at exactly mDocName, the name
                    // OnDownloadCompletedAction opens.
                    if (f.Exists())
                    {
                        f.Delete();
                    }
                    request.SetDestinationInExternalFilesDir(mContext, Environment.DirectoryDocuments, mDocName);
                    request.SetVisibleInDownloadsUi(false);
                    DownloadManager manager = (DownloadManager)mContext.GetSystemService("download");
                    manager.Enqueue(request);
                    isLoadingPdfUrl = true;
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                return false;
            }
        }

      

        /// <summary>
        /// Cancels the loading toast, looks up the file by mDocName and opens it using the same
        /// FileProvider rule as WriteDataToCache.
        /// </summary>
        private void OnDownloadCompletedAction(object sender, DownloadEventArgs e)
        {
            loadingToast.Cancel();
            try
            {
                File f = new File(mContext.GetExternalFilesDir(Environment.DirectoryDocuments), mDocName);

 
                if (f.Exists())
                {

                    Uri uri;
                    if ((int)Build.VERSION.SdkInt >= 24)
                    {
                        uri = FileProvider.GetUriForFile(mContext, mContext.PackageName + ".fileprovider", f);
                    } else
                    {
                        uri = Uri.FromFile(f);
                    }

                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(uri, mimeType);
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
                    intent.AddFlags(ActivityFlags.NewTask);
                    mContext.StartActivity(intent);
                }
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                Toast.MakeText(mContext, AppResources.android_preview_no_application_found, ToastLength.Long).Show();
            }
            finally
            {
                // Runs in finally, so the receiver is released even when no viewer app is found.
                mContext.UnregisterReceiver(onComplete);
            }


          }
     
        private void showProgressDialog()
        {
        }

        private void HideProgressDialog()
        {
        }
       
    }
}
