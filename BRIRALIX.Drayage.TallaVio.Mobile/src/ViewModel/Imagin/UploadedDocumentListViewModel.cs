/*
 * Backs a screen that lists a work order's scanned documents plus an optional delivery receipt,
 * and lets the user preview or print each one. When the page is pushed, OnPushed fetches the
 * scanned document list and then the delivery receipt through TaskManager tasks keyed by
 * DetailGeneral.ExternalMoveId, so the caller must set DetailGeneral first. The receipt arrives as
 * bytes and is shown as a synthetic list row tagged with the DELIVERYRECEIPT id. Its bytes and
 * extension stay in DeliveryReceiptDocument and DeliveryReceiptFileFormat for later preview and
 * print. The preview and print commands receive the tapped row, fetch or reuse the PDF bytes, and
 * then report the action through SendToKeyStonePrint.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using System.Text.RegularExpressions;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System.Text;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class UploadedDocumentListViewModel : CustomViewModelBase
    {
        /// <summary>
        /// UploadedDocuments begins empty and DocumentItemSelected holds a blank
        /// BEWorkOrderDocument until OnPushed fills the list. The preview and print commands wrap
        /// the async methods in async lambdas, so each Command returns before the awaited work
        /// finishes.
        /// </summary>
        public UploadedDocumentListViewModel(IReadMove readMove, IGpsRepository gpsRepository, IPersistentStorageManager persistentStorageManager, IConfigurationManager configurationManager)
        {
            _readMove = readMove;
            _gpsRepository = gpsRepository;
            _persistentStorageManager = persistentStorageManager;

            _configurationManager = configurationManager;

            UploadedDocuments = new ObservableCollection<BEWorkOrderDocument>();
            DocumentItemSelected = new BEWorkOrderDocument();

            // The command parameter is the tapped BEWorkOrderDocument; it is passed through as
            // sender and cast inside the handler.
            DocumentPreviewCommand = new Command(async (sender) =>
            {
                await DocumentPreviewCommandAsync(sender);
            });
            PrintDocumentCommand = new Command(async (sender) =>
            {
                await PrintDocumentCommandAsync(sender);
            });
            // Runs synchronously despite the method name, and it only clears the selection.
            DocumentListTapCommand = new Command((sender) =>
            {
                DocumentListTapCommandAsync(sender);
            });
        }

        private readonly IReadMove _readMove;
        private readonly IConfigurationManager _configurationManager;
        private Timer PageCloseTimer;
        private bool isTimerBusy = false;

        private BEMoveDetail _detailGeneral;
        private ObservableCollection<BEWorkOrderDocument> _uploadedDocuments;
        private BEWorkOrderDocument _documentItemSelected;
        /// <summary>
        /// Raw receipt bytes are kept here because the receipt row built in OnPushed has no content
        /// key to download it again; preview and print both read them from here.
        /// </summary>
        private byte[] _deliveryReceiptDocument;
        /// <summary>
        /// Extension derived from the receipt MIME type, used when naming the cached preview file.
        /// </summary>
        private string _deliveryReceiptfileFormat;
        /// <summary>
        /// Extension of the last document downloaded for preview on iOS; each preview overwrites
        /// it.
        /// </summary>
        private string _fileFormat;

        public ICommand DocumentPreviewCommand { get; private set; }
        public ICommand PrintDocumentCommand { get; private set; }
        public ICommand DocumentListTapCommand { get; private set; }        

        /// <summary>
        /// Must be assigned before OnPushed, because every fetch, file name and report reads
        /// ExternalMoveId from it.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        public ObservableCollection<BEWorkOrderDocument> UploadedDocuments
        {
            get { return _uploadedDocuments; }
            set { SetProperty(ref _uploadedDocuments, value); }
        }
        public BEWorkOrderDocument DocumentItemSelected
        {
            get { return _documentItemSelected; }
            set { SetProperty(ref _documentItemSelected, value); }
        }
        public byte[] DeliveryReceiptDocument
        {
            get { return _deliveryReceiptDocument; }
            set { SetProperty(ref _deliveryReceiptDocument, value); }
        }
        public string DeliveryReceiptFileFormat
        {
            get { return _deliveryReceiptfileFormat; }
            set { SetProperty(ref _deliveryReceiptfileFormat, value); }
        }
        public string FileFormat
        {
            get { return _fileFormat; }
            set { SetProperty(ref _fileFormat, value); }
        }


        /// <summary>
        /// The reachability check only shows an alert, and loading continues either way, so offline
        /// failures surface through the error handling in the two fetch methods. The list is
        /// fetched before the receipt, so scanned documents come first and the receipt row, when
        /// present, is appended last.
        /// </summary>
        public override async void OnPushed()
        {
            var deviceSettingsService = DependencyService.Get<IDeviceSettingsService>(DependencyFetchTarget.GlobalInstance);
            if (!deviceSettingsService.isNetworkReachable())
            {
                _logger.LogInfo("Not connected to internet.");
                await ShowOkAlert(AppResources.error, AppResources.noConnectionServer);
            }
            var scannedDocumentList = await GetScannedDocumentList();
            var deliveryReceipt = await GetDeliveryReceipt();
            if (scannedDocumentList.WorkOrderDocuments != null)
            {
                foreach (var document in scannedDocumentList.WorkOrderDocuments)
                {
                    UploadedDocuments.Add(document);
                }
            }
            // A receipt counts only when its bytes are present; a default result with Result 99
            // and no document adds no row.
            if (deliveryReceipt != null && deliveryReceipt.document != null)
            {
                BEWorkOrderDocument Worktemp = new BEWorkOrderDocument();
                Worktemp.DocumentType = AppResources.deliveryReceipt;
                // This sentinel id marks the synthetic row. Preview and print compare against it
                // to use the stored bytes instead of downloading by content key.
                Worktemp.InternalDocId = "DELIVERYRECEIPT";
                DeliveryReceiptDocument = deliveryReceipt.document;
                DeliveryReceiptFileFormat = GetFileextensionFromMimeType(deliveryReceipt.format);
                UploadedDocuments.Add(Worktemp);
            }

            // The empty warning fires only when the list is null and the receipt object itself is
            // null; a receipt result without bytes is not null here.
            if(scannedDocumentList.WorkOrderDocuments == null && deliveryReceipt == null)
            {
                await ShowOkAlert(AppResources.warning, AppResources.emptyScannedDocuments);
            }

            base.OnPushed();
        }

        public override void OnAppearing()
        {

            base.OnAppearing();
        }
        public override void OnDisappearing()
        {
            
            base.OnDisappearing();

        }

        #region Event Handlers
        /// <summary>
        /// Ignores the tapped item and sets DocumentItemSelected to null.
        /// </summary>
        public void DocumentListTapCommandAsync(object sender)
        {
            DocumentItemSelected = null;
        }

        /// <summary>
        /// Builds a PreviewDocumentModel for the tapped row and opens ScannedDocumentViewModel with
        /// it. On iOS the PDF bytes are cached to a local file whose path becomes DocumentUrl; on
        /// Android DocumentUrl is a web viewer link that loads the file from the service.
        /// Navigation and the preview report run after the platform branch whether or not caching
        /// succeeded. The exception is the iOS early return for a row with no content key. Nothing
        /// happens for a null item.
        /// </summary>
        public async Task DocumentPreviewCommandAsync(object sender)
        {
            var selectedItem = (BEWorkOrderDocument)sender;
            var documentUrl = string.Empty;
            string fileName = string.Empty;
            var returnModel = new BEDocument { Result = 99, ResultMessage = "" };
            PreviewDocumentModel previewDocumentModel;
            var documentService = DependencyService.Get<IDocumentService>(DependencyFetchTarget.GlobalInstance);
            if (selectedItem != null)
            {
                previewDocumentModel = new PreviewDocumentModel
                {
                    DocumentUrl = documentUrl
                };

                if (Device.RuntimePlatform == Device.iOS)
                {


                    // The indicator is disposed in finally, so it closes on the early return and
                    // on exceptions alike.
                    var dismissLoading = StartLoading(AppResources.LoadingMessage);
                    try
                    {
                        _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");

                        var downloadScannedDocumentTask = new GetDocumentAsPdfTask();
                        if (string.IsNullOrEmpty(selectedItem.InternalDocId))
                        {
                            await ShowOkAlert(AppResources.warning, AppResources.bolContentKeyNotAvailable);

                            return;
                        }

                        // Handle Delivery Receipt.
                        if (selectedItem.InternalDocId == "DELIVERYRECEIPT")
                        {
                            // The move id plus the current tick count makes each preview's file
                            // name distinct. For move WO123 and extension pdf, the name looks like
                            // WO123638412345678901234.pdf.
                            fileName = $"{DetailGeneral.ExternalMoveId}{DateTime.Now.Ticks.ToString()}.{DeliveryReceiptFileFormat}";
                            // Receipt bytes are cached with a fixed PDF MIME type, whatever
                            // DeliveryReceiptFileFormat holds.
                            var fileCache = documentService.WriteDataToCache(fileName, DeliveryReceiptDocument, "application/pdf");
                            // An empty or whitespace path means caching failed; the model then
                            // keeps its empty DocumentUrl and no byte array.
                            if (!string.IsNullOrWhiteSpace(fileCache))
                            {
                                previewDocumentModel.DocumentUrl = fileCache;
                                previewDocumentModel.DocumentByteArray = DeliveryReceiptDocument;
                                previewDocumentModel.InternalDocId = "DELIVERYRECEIPT";
                                previewDocumentModel.DocExtension = DeliveryReceiptFileFormat;
                                previewDocumentModel.DocMimeType = "application/pdf";
                                // Strips every run of non-alphanumeric characters, so 'Delivery
                                // Receipt' becomes 'DeliveryReceipt' and 'B/L - 2' becomes 'BL2'.
                                previewDocumentModel.DocumentType = Regex.Replace(selectedItem.DocumentType, "[^0-9a-zA-Z]+", string.Empty);
                            }
                        }
                        else
                        {
                            downloadScannedDocumentTask.contentKey = selectedItem.InternalDocId;
                            // The task gets its contentKey first and is then handed by ref to
                            // FillTaskDefinition before it executes.
                            _webServiceCallingInfomationProvider.FillTaskDefinition<GetDocumentAsPdfTask>(ref downloadScannedDocumentTask);
                            var result = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(downloadScannedDocumentTask);
                            if (result != null && result.document != null)
                            {
                                // Unlike the receipt path, both the extension and the cached
                                // file's MIME type come from the format the server reports.
                                FileFormat = GetFileextensionFromMimeType(result.format);
                                fileName = $"{DetailGeneral.ExternalMoveId}{DateTime.Now.Ticks.ToString()}.{FileFormat}";
                                var fileCache = documentService.WriteDataToCache(fileName, result.document, result.format);

                                if (!string.IsNullOrWhiteSpace(fileCache))
                                {                                    
                                    previewDocumentModel.DocumentUrl = fileCache;
                                    previewDocumentModel.DocumentByteArray = result.document;
                                    previewDocumentModel.InternalDocId = selectedItem.InternalDocId;
                                    previewDocumentModel.DocExtension = FileFormat;
                                    previewDocumentModel.DocMimeType = result.format;
                                    previewDocumentModel.DocumentType = Regex.Replace(selectedItem.DocumentType, "[^0-9a-zA-Z]+", string.Empty);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors are alerted and logged but not rethrown, so navigation below
                        // still happens with whatever the model holds.
                        await ShowOkAlert(AppResources.error, AppResources.scannedDocError);
                        _logger.LogInfo("Preview Document Error: " + exc.StackTrace);
                    }
                    finally
                    {
                        dismissLoading?.Dispose();
                    }
                }
                else if (Device.RuntimePlatform == Device.Android)
                {


                    if (selectedItem.InternalDocId == "DELIVERYRECEIPT")
                    {
                        // Produces viewer prefix + service URL + '/' + receipt endpoint + move id.
                        // The stored receipt bytes, extension and PDF MIME type are also put on
                        // the model.
                        documentUrl = string.Format("{0}{1}/{2}{3}", "https://docs.google.com/viewerng/viewer?embedded=true&url=", _configurationManager.GetString("Service.Url"), "api/Imaging/GetDeliveryReceiptAsAttachment?workOrderNo=", DetailGeneral.ExternalMoveId);
                        previewDocumentModel.DocumentByteArray = DeliveryReceiptDocument;
                        previewDocumentModel.InternalDocId = "DELIVERYRECEIPT";
                        previewDocumentModel.DocExtension = DeliveryReceiptFileFormat;
                        previewDocumentModel.DocMimeType = "application/pdf";
                    }
                    else
                    {
                        // Only spaces in the content key are escaped as %20, so 'AB 12' becomes
                        // 'AB%2012'. This branch sets no byte array, extension or MIME type.
                        documentUrl = string.Format("{0}{1}/{2}{3}", "https://docs.google.com/viewerng/viewer?embedded=true&url=", _configurationManager.GetString("Service.Url"), "api/Imaging/GetDocumentAsPdfAttachment?contentKey=", selectedItem.InternalDocId.Replace(" ", "%20"));
                        previewDocumentModel.InternalDocId = selectedItem.InternalDocId;
                    }
                    previewDocumentModel.DocumentUrl = documentUrl;
                    previewDocumentModel.DocumentType = Regex.Replace(selectedItem.DocumentType, "[^0-9a-zA-Z]+", string.Empty);                    
                }

                // The target view model receives both the move detail and the preview model.
                await _navigator.PushAsync<ScannedDocumentViewModel>(vm =>
                {
                    //BEMoveDetailGeneral
                    vm.DetailGeneral = DetailGeneral;
                    //PreviewDocument
                    vm.previewDocumentModel = previewDocumentModel;
                });
                // Reports the preview under the same stripped document type that the model
                // carries.
                await SendToKeyStonePrint(DetailGeneral, Regex.Replace(selectedItem.DocumentType, "[^0-9a-zA-Z]+", string.Empty), "preview" );
            }
        }

        /// <summary>
        /// Prints the tapped row's PDF through the platform print service, then reports a 'print'
        /// action. The receipt row prints from stored bytes without a network call; other rows are
        /// downloaded by content key first. A null item shows a warning. A missing content key, or
        /// a download without bytes, returns before the report is sent.
        /// </summary>
        public async Task PrintDocumentCommandAsync(object sender)
        {
            var selectedItem = (BEWorkOrderDocument)sender; 

            // Starts at Result 99 with no document, and is replaced by the download result below,
            // which the null and document checks then test.
            var returnModel = new BEDocument { Result = 99, ResultMessage = "" };
            var printService = DependencyService.Get<IPrintService>(DependencyFetchTarget.GlobalInstance);

            if(selectedItem == null)
            {
                await ShowOkAlert(AppResources.warning, AppResources.printError);
            }
            else
            {
                var formattedDocumentType = Regex.Replace(selectedItem.DocumentType, "[^0-9a-zA-Z]+", string.Empty);

                if (selectedItem.InternalDocId == "DELIVERYRECEIPT")
                {
                    Stream stream = new MemoryStream(DeliveryReceiptDocument);
                    // The upper-cased stripped type goes to PrintPdfFile with the stream, so
                    // 'Proof of Delivery' becomes 'PROOFOFDELIVERY'.
                    printService.PrintPdfFile(stream, formattedDocumentType.ToUpper());
                }
                else
                {
                    var dismissLoading = StartLoading(AppResources.LoadingMessage);
                    try
                    {
                        _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");

                        var downloadScannedDocumentTask = new GetDocumentAsPdfTask();
                        if (string.IsNullOrEmpty(selectedItem.InternalDocId))
                        {
                            await ShowOkAlert(AppResources.warning, AppResources.bolContentKeyNotAvailable);

                            return;
                        }

                        downloadScannedDocumentTask.contentKey = selectedItem.InternalDocId;
                        _webServiceCallingInfomationProvider.FillTaskDefinition<GetDocumentAsPdfTask>(ref downloadScannedDocumentTask);
                        returnModel = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(downloadScannedDocumentTask);
                    }
                    finally
                    {
                        // There is no catch here: a failing download dismisses the loading
                        // indicator and then propagates out of the command.
                        dismissLoading?.Dispose();
                    }

                    if (returnModel != null && returnModel.document != null)
                    {
                        Stream stream = new MemoryStream(returnModel.document);
                        printService.PrintPdfFile(stream, formattedDocumentType.ToUpper());
                    }
                    else
                    {
                        await ShowOkAlert(AppResources.warning, AppResources.scannedDocError);
                        return;
                    }
                }

                await SendToKeyStonePrint(DetailGeneral, formattedDocumentType, "print");
                
            }
        }

        #endregion

        #region Rest Service
        /// <summary>
        /// Loads the work order's scanned document list by ExternalMoveId. Returns the task result,
        /// or the Result 99 default when the move id is empty or the task yields null. Exceptions
        /// are caught, alerted and logged, and returnModel is returned as it stands. These include
        /// a NullReferenceException when DetailGeneral was never set.
        /// </summary>
        public async Task<BEWorkOrderDocumentList> GetScannedDocumentList()
        {
            var returnModel = new BEWorkOrderDocumentList { Result = 99, ResultMessage = "" };

            try
            {
                // StartLoading sits inside the outer try, so an exception from the inner block is
                // alerted only after finally has dismissed the indicator.
                var dismissLoading = StartLoading(AppResources.LoadingMessage);
                try
                {
                    _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");

                    var workOrderDocumentTask = new GetWorkOrderDocumentTask();
                    if (string.IsNullOrEmpty(DetailGeneral.ExternalMoveId))
                    {
                        await ShowOkAlert(AppResources.warning, AppResources.emptyScannedDocuments);

                        return returnModel;
                    }

                    workOrderDocumentTask.workOrderNo = DetailGeneral.ExternalMoveId;
                    _webServiceCallingInfomationProvider.FillTaskDefinition<GetWorkOrderDocumentTask>(ref workOrderDocumentTask);
                    // The ?? keeps the default object when the task returns null, so OnPushed
                    // always gets a non-null list result to read WorkOrderDocuments from.
                    returnModel = await TaskManager.Current.ExecuteTaskAsync<BEWorkOrderDocumentList>(workOrderDocumentTask) ?? returnModel;
                    // This branch and the fall-through return the same object; a non-zero Result
                    // reaches the caller unchanged.
                    if (returnModel.Result == 0)
                    {
                        return returnModel;
                    }

                }
                finally
                {
                    dismissLoading?.Dispose();
                }
            }
            catch(Exception exc)
            {
                await ShowOkAlert(AppResources.error, AppResources.scannedDocError);
                _logger.LogInfo("Scanned Document Error: " + exc.StackTrace);
            }
            return returnModel;
        }

        /// <summary>
        /// Fetches the delivery receipt with the same loading, guard and error handling as
        /// GetScannedDocumentList, but without a ?? fallback. A null task result makes the Result
        /// check throw, which is caught and alerted, and null is then returned; OnPushed's empty
        /// check reacts to that null.
        /// </summary>
        public async Task<BEDocument> GetDeliveryReceipt()
        {
            var returnModel = new BEDocument { Result = 99, ResultMessage = "" };
            try
            {
                var dismissLoading = StartLoading(AppResources.LoadingMessage);
                try
                {
                    _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");

                    var deliveryReceiptTask = new GetDeliveryReceiptTask();
                    if (string.IsNullOrEmpty(DetailGeneral.ExternalMoveId))
                    {
                        await ShowOkAlert(AppResources.warning, AppResources.bolContentKeyNotAvailable);

                        return returnModel;
                    }
                    deliveryReceiptTask.workOrderNo = DetailGeneral.ExternalMoveId;
                    _webServiceCallingInfomationProvider.FillTaskDefinition<GetDeliveryReceiptTask>(ref deliveryReceiptTask);
                    returnModel = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(deliveryReceiptTask);
                    if (returnModel.Result == 0)
                    {
                        return returnModel;
                    }
                }
                finally
                {
                    dismissLoading?.Dispose();
                }
            }

            catch (Exception exc)
            {
                await ShowOkAlert(AppResources.error, AppResources.scannedDocError);
                _logger.LogInfo("Delivery Receipt Error: " + exc.StackTrace);
            }
            return returnModel;
        }

        /// <summary>
        /// Sends a report of a preview or print to the server, carrying the move, terminal, driver
        /// unit and document type. Nothing is sent when the move detail is null. TryExecuteOnline
        /// is awaited, but its result is not inspected.
        /// </summary>
        public async Task SendToKeyStonePrint(BEMoveDetail bEMoveDetail, string documentType,string action)
        {
            if (bEMoveDetail != null)
            {
                var _keyStoneTask = new KeyStoneTask();
                // Reads the driver terminal id from persistent storage as an int.
                var driverTerminalid = _persistentStorageManager.ReadValue<int>(ViewConstants.DRIVERTERMINALID);
                BEUser _user = _userRepository.FindByKey("UserName");
                // The properties are assigned after FillTaskDefinition, so these values take
                // precedence over any it set for the same properties.
                _webServiceCallingInfomationProvider.FillTaskDefinition<KeyStoneTask>(ref _keyStoneTask);

                _keyStoneTask.ActivityCode = "SendToKeyStonePrint";
                _keyStoneTask.ExternalMoveId = bEMoveDetail.ExternalMoveId;
                _keyStoneTask.DriverTerminalId = driverTerminalid;
                // The move's ExternalMoveId fills both ExternalMoveId and WorkOrderNo.
                _keyStoneTask.WorkOrderNo = bEMoveDetail.ExternalMoveId;
                // The stored driver id is decrypted for UnitNo; without a stored user the unit is
                // empty.
                _keyStoneTask.UnitNo = _user != null ? Crypto.Decrypt(_user.driverId) : string.Empty;
                // Null and empty document types are both sent as an empty string.
                _keyStoneTask.DocumentType = (!string.IsNullOrEmpty(documentType) ? documentType : string.Empty);
                _keyStoneTask.Action = action;


                await TaskManager.Current.TryExecuteOnline<BEResult>(_keyStoneTask);

            }
        }

        #endregion
    }
}
