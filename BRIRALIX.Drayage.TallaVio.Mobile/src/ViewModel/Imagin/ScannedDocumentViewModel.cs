/*
 * Shows a move's document in a web view and lets the user download or print it. OnPushed tests the
 * local network and then a remote test host before setting WebViewSource to the document URL. The
 * navigation commands toggle IsBusy while a page loads. DownloadDocument and PrintDocument use the
 * byte array already held in previewDocumentModel when there is one. Otherwise they fetch the
 * bytes through DownloadDocContent, which also sets FileFormat and FileExtension.
 * previewDocumentModel and DetailGeneral are set by the caller before the page is pushed.
 */
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using TELDEVIA.Xamarin.Forms.Mvvm;
using System.Windows.Input;
using Xamarin.Forms;
using System.IO;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class ScannedDocumentViewModel : CustomViewModelBase
    {

        
        private BEMoveDetail _detailGeneral;
        /// <summary>
        /// Its ExternalMoveId names downloaded files and identifies the move in the KeyStone print
        /// task.
        /// </summary>
        public BEMoveDetail DetailGeneral { get => _detailGeneral; set => SetProperty(ref _detailGeneral, value); }
        
        string _webViewSource;
        /// <summary>
        /// Holds the remote document URL, an empty string after a connectivity failure, or on iOS a
        /// cache file name written by DownloadDocument.
        /// </summary>
        public string WebViewSource { get => _webViewSource; set => SetProperty(ref _webViewSource, value); }

        bool _isBusy;
        /// <summary>
        /// True from the moment the web view starts navigating until it reports it has navigated.
        /// </summary>
        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }

        private PreviewDocumentModel _previewDocumentModel;
        /// <summary>
        /// Carries either in-memory document bytes (DocumentByteArray) or a DocumentUrl plus
        /// InternalDocId used to fetch them.
        /// </summary>
        public PreviewDocumentModel previewDocumentModel { get => _previewDocumentModel; set => SetProperty(ref _previewDocumentModel, value); }

        private string _fileFormat;
        /// <summary>
        /// MIME type from the last successful DownloadDocContent call; empty until then.
        /// </summary>
        public string FileFormat { get => _fileFormat; set => SetProperty(ref _fileFormat, value); }

        private string _fileExtension;
        /// <summary>
        /// Extension derived from FileFormat; used in the Android download file name for fetched
        /// documents.
        /// </summary>
        public string FileExtension { get => _fileExtension; set => SetProperty(ref _fileExtension, value); }

        public ICommand WebViewOnNavigated { get; private set; }
        public ICommand WebViewOnNavigating { get; private set; }
        #region Constructor
        public ScannedDocumentViewModel()
        {
            // Starts empty so the web view loads nothing until OnPushed has checked connectivity.
            WebViewSource = "";
            WebViewOnNavigated = new Command(WebviewNavigated);
            WebViewOnNavigating = new Command(WebviewNavigating);
        }
        #endregion
        #region Overrides 
        public override void OnAppearing()
        {         
            base.OnAppearing();
            return;
        }        

        public override void OnDisappearing()
        {          
            base.OnDisappearing();
            return;
        }

        public override async void OnPushed()
        {
            // With no preview model, no source is set and only the base handler runs.
            if (previewDocumentModel != null)
            {
                // The local network check runs first, so the slower remote probe only happens when
                // a network is present.
                if (!DependencyService.Get<IDeviceSettingsService>().isNetworkReachable())
                {
                    _logger.LogInfo("Not connected to internet");
                    await ShowOkAlert(AppResources.error, AppResources.noConnectionServer);
                    WebViewSource = string.Empty;
                }
                else
                {
                    try
                    {
                    // A false probe result is turned into an exception so it goes through the same
                    // catch as other InvalidOperationExceptions and ends in the same alert and
                    // empty source.
                    bool returnvalue = await CrossConnectivity.Current.IsRemoteReachable(Constants.TestHost, Constants.TestPort, Constants.TestTimeout);
                    if (!returnvalue)
                    {
                        // if reach here means, service is not reachable. Pl see for service is on or network connection.
                        throw new InvalidOperationException("Connectivity Error");
                    }

                    WebViewSource = previewDocumentModel.DocumentUrl;
                    }
                    catch (InvalidOperationException)
                    {
                        _logger.LogInfo("Service not reachable");
                        await ShowOkAlert(AppResources.error, AppResources.noConnectionServer);
                        WebViewSource = string.Empty;
                    }
                }
            }
            
            // Runs after any alert has been awaited, so the base handler follows the connectivity
            // handling.
            base.OnPushed();
            return;
        }

        private void WebviewNavigating(object obj)
        {
            IsBusy = true;
        }

        private void WebviewNavigated(object obj)
        {

            IsBusy = false;
        }

        #endregion

        #region Commands
        public ICommand DownloadDocument
        {
            get
            {
                return CreateCommand(async () =>
                {
                    var content = string.Empty;
                    BEResult returnObject = new BEDocument()
                    {
                        Result = 99,
                        ResultMessage = string.Empty
                    };

                    IDocumentService docdependency = DependencyService.Get<IDocumentService>();

                    // On Android the document is saved through the platform document service.
                    if (Device.RuntimePlatform == "Android")
                    {
                        if (previewDocumentModel.DocumentByteArray != null)
                        {
                            // The name is the move id, the current tick count and the extension.
                            // For example, move "M1" and extension "pdf" give "M1" + ticks +
                            // ".pdf", so repeated downloads do not share a name.
                            docdependency.DownloadDocumentWithByteArray((DetailGeneral.ExternalMoveId + DateTime.Now.Ticks.ToString() + "." + previewDocumentModel.DocExtension), previewDocumentModel.DocExtension, previewDocumentModel.DocumentByteArray, previewDocumentModel.DocMimeType);

                        }
                        else
                        {
                            // A null result means DownloadDocContent has already shown the warning
                            // alert, so nothing more is done here.
                            var docbyte = await DownloadDocContent();
                            if (docbyte != null)
                            {

                                // Storage permission is asked for only on this path, after the
                                // bytes have been fetched.
                                Plugin.Permissions.Abstractions.PermissionStatus status = await CheckPermission();
                                if (status == PermissionStatus.Granted)
                                {
                                    // The file name uses FileExtension derived from the server's
                                    // MIME type, while the second argument is the fixed "pdf" and
                                    // FileFormat is passed as the MIME type.
                                    docdependency.DownloadDocumentWithByteArray((DetailGeneral.ExternalMoveId + DateTime.Now.Ticks.ToString() + "." + FileExtension), "pdf", docbyte, FileFormat);
                                }
                            }

                        }



                    }
                    else if (Device.RuntimePlatform == "iOS")
                    {

                        // On iOS only in-memory bytes are handled; they are written to the cache
                        // and the returned name becomes the web view source.
                        if (previewDocumentModel.DocumentByteArray != null)
                        {
                            string filename = docdependency.WriteDataToCache((DetailGeneral.ExternalMoveId + DateTime.Now.Ticks.ToString() + "." + previewDocumentModel.DocExtension), previewDocumentModel.DocumentByteArray, previewDocumentModel.DocMimeType);
                            if (!string.IsNullOrWhiteSpace(filename))
                            {
                                WebViewSource = filename;
                            }
                        }





                    }

                });

            }
        }

        public ICommand PrintDocument
        {
            get
            {
                return CreateCommand(async () =>
                {
                    IPrintService printDependency = DependencyService.Get<IPrintService>();
                    // Without a preview model nothing is printed, but the KeyStone task below
                    // still runs.
                    if (previewDocumentModel != null)
                    {
                        // In-memory bytes take priority; the URL path is used only when there are
                        // none.
                        if (previewDocumentModel.DocumentByteArray != null)
                        {
                            Stream streamtoprint = new MemoryStream(previewDocumentModel.DocumentByteArray);
                            printDependency.PrintPdfFile(streamtoprint, "DELIVERYRECEIPT");
                        }
                        else if (previewDocumentModel.DocumentUrl != null)
                        {
                            var docbyte = await DownloadDocContent();
                            if (docbyte != null)
                            {
                                Stream streamtoprint = new MemoryStream(docbyte);
                                printDependency.PrintPdfFile(streamtoprint, "DELIVERYRECEIPT");
                            }
                            else
                            {
                                await ShowOkAlert(AppResources.warning, AppResources.scannedDocError);
                            }

                        }
                    }
                    // Runs after every print attempt, successful or not. A null model gives a null
                    // document type, which SendToKeyStonePrint turns into an empty string.
                    await SendToKeyStonePrint(DetailGeneral, previewDocumentModel?.DocumentType, "print");



                });

            }
        }
        #endregion

        #region HelperMethods
        public async Task<byte[]> DownloadDocContent()
        {
            BEResult returnObject = new BEDocument()
            {
                Result = 99,
                ResultMessage = string.Empty
            };
            // The loading indicator is disposed in the finally block, so it closes on success, on
            // the null-result alert, or on an exception.
            var internalLoading = StartLoading(AppResources.LoadingMessage);
            try
            {
                _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");
                GetDocumentAsPdfTask task = new GetDocumentAsPdfTask();
                // The server document is looked up by InternalDocId, not by the URL.
                task.contentKey = previewDocumentModel.InternalDocId;
                // Fills in the shared web-service call details on the task before it is executed.
                _webServiceCallingInfomationProvider.FillTaskDefinition<GetDocumentAsPdfTask>(ref task);
                returnObject = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(task);
                // A null result or a result without document bytes leads to the warning alert and
                // a null return.
                if (returnObject != null && ((BEDocument)returnObject).document != null)
                {
                    FileFormat = ((BEDocument)returnObject).format;
                    // The MIME type is recorded before returning, so callers can read FileFormat
                    // and FileExtension right after awaiting this method.
                    FileExtension = GetFileextensionFromMimeType(FileFormat);
                    return ((BEDocument)returnObject).document;
                }
                else
                {
                    await ShowOkAlert(AppResources.warning, AppResources.scannedDocError);

                    return null;
                }
            }
            finally
            {
                internalLoading.Dispose();
            }
        }

        /// <summary>
        /// Returns the final storage status. If it is not yet granted, an explanation may be shown
        /// first and then the permission is requested.
        /// </summary>
        public async Task<PermissionStatus> CheckPermission()
        {

            // Awaited on the captured context so the rest of this method, including the rationale
            // alert below, resumes on the UI thread.
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            if (status != PermissionStatus.Granted)
            {
                // The explanatory alert appears only when the platform says a rationale should be
                // shown.
                if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage))
                {
                    await Application.Current.MainPage.DisplayAlert(Permission.Storage + AppResources.permissionRequest, AppResources.permissionMessage, AppResources.permissionOK);
                }

                status = await RequestPermission(Permission.Storage);
            }

            return status;
        }

        /// <summary>
        /// Unknown is returned if the request throws, because the exception is swallowed. It is
        /// also returned if the result map has no entry for the permission.
        /// </summary>
        public static async Task<PermissionStatus> RequestPermission(Permission permission)
        {
            var status = PermissionStatus.Unknown;
            try
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
                if (results.ContainsKey(permission))
                {
                    status = results[permission];
                }
            }
            catch { }

            return status;
        }

        /// <summary>
        /// Reports a document action for the move to the backend; with a null move detail nothing
        /// is sent.
        /// </summary>
        public async Task SendToKeyStonePrint(BEMoveDetail bEMoveDetail, string documentType, string action)
        {
            if (bEMoveDetail != null)
            {
                var printTask = new KeyStoneTask();
                // The driver terminal id is read from persistent storage; the work order number
                // below is the same move id.
                var isDriverTerminalId = _persistentStorageManager.ReadValue<int>(ViewConstants.DRIVERTERMINALID);
                var userinfo = _userRepository.FindByKey("UserName");
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref printTask);
                printTask.ActivityCode = "SendToKeyStonePrint";
                printTask.ExternalMoveId = bEMoveDetail.ExternalMoveId;
                printTask.DriverTerminalId = isDriverTerminalId;
                printTask.WorkOrderNo = bEMoveDetail.ExternalMoveId;
                // UnitNo is the decrypted driverId of the stored "UserName" user, or empty when no
                // such user is stored.
                printTask.UnitNo = userinfo != null?Crypto.Decrypt(userinfo.driverId):string.Empty;
                printTask.DocumentType = !string.IsNullOrEmpty(documentType) ? documentType : string.Empty;
                printTask.Action = action;
                // The returned result is not inspected, so a failed send does not affect the
                // command that called this method.
                await TaskManager.Current.TryExecuteOnline<BEResult>(printTask);
            }

        }
        #endregion
    }
}
