/*
 * Shows a document in a web view and sends a customer's e-signature, or a refusal to sign, for a
 * move. OnPushed copies arrival and departure times from previewDocumentModel, and it points the
 * web view at the document URL only after two connectivity checks pass; the navigation commands
 * turn IsBusy on and off while the page loads. SendSignature checks the signee name and the
 * drawing, stores the drawing as a move document, and builds one combined task with an optional
 * arrive update, a depart update and a signature payload. It runs that task through TaskManager
 * and, on an accepted result, updates the stored move and signature record before navigating.
 * DownloadDocument fetches the bill of lading bytes and then either saves them as a file or caches
 * them, depending on the platform.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// Holds the page state as bindable properties, and every property setter goes through
    /// SetProperty from the base class.
    /// </summary>
    public class RetailESignatureDocumentViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Reads and writes move records; SendSignature uses it to reload the move, build the
        /// arrive and depart orders and save the move afterwards.
        /// </summary>
        private readonly IReadMove _readMove;
        /// <summary>
        /// Receives the captured drawing as a "Signature Capture" move document before the combined
        /// task is sent.
        /// </summary>
        private readonly IBeSendDocumentRepository _beSendDocumentRepository;
        /// <summary>
        /// Holds the retail signature record that SendSignature marks as signed after an accepted
        /// result.
        /// </summary>
        private readonly IBeRetailESignatureRepository _beDetentionSignatureRepository;
        /// <summary>
        /// Stores the drawing bytes as an image under the move id and returns the path that is put
        /// into the document.
        /// </summary>
        private readonly IFolderProvider _folderProvider;

        private BEMoveDetail _detailGeneral;
        private string _webViewSource;
        private PreviewDocumentModel _previewDocumentModel;
        private string _dateToday;
        private bool _isBusy;
        private string _disclaimer;
        /// <summary>
        /// Starts empty, so SendSignature's required-name check fails until a name is entered.
        /// </summary>
        private string _signeeName = string.Empty;
        private DateTime _arrivalTimeInHours;
        private DateTime _arrivalTimeInHoursRequest;
        private DateTime _departureTimeInHours;
        private DateTime _departureTimeInHoursRequest;
        /// <summary>
        /// The picked times of day; ArrivalSelectedTime is compared with ArrivalTimeInHoursRequest
        /// to decide whether an arrival update is sent.
        /// </summary>
        private TimeSpan _arrivalSelectedTime;
        private TimeSpan _departSelectedTime;
        private DateTime _triggerTime;
        /// <summary>
        /// The departure time used in the depart update and the signature payload, and saved as
        /// ShareSaveDateHour on success.
        /// </summary>
        private DateTime _originalDepartTime;
        private BERetailESignature _detentionSignatureDetails;
        private string _refusalReason;
        /// <summary>
        /// Set only by RefuseSignatureCommand; when true, SendSignature skips the drawing and sends
        /// an empty signature byte array.
        /// </summary>
        private bool _isRefuseToSign;
        public Action ActionSignSubmit { get; set; }
        /// <summary>
        /// Bound to the web view's navigation events; together they show the busy state from the
        /// start of a navigation to its end.
        /// </summary>
        public ICommand WebViewOnNavigated { get; private set; }
        public ICommand WebViewOnNavigating { get; private set; }
        /// <summary>
        /// Starts the web view with an empty source and wires the navigation commands; the document
        /// URL is set later, in OnPushed.
        /// </summary>
        public RetailESignatureDocumentViewModel(IReadMove readMove, IBeSendDocumentRepository beSendDocumentRepository, IFolderProvider folderProvider, IGpsRepository gpsRepository, IBeRetailESignatureRepository beDetentionSignatureRepository, IPersistentStorageManager persistentStorageManager)
        {
            _readMove = readMove;
            _beSendDocumentRepository = beSendDocumentRepository;
            _folderProvider = folderProvider;
            _gpsRepository = gpsRepository;
            _persistentStorageManager = persistentStorageManager;
            _beDetentionSignatureRepository = beDetentionSignatureRepository;
            WebViewSource = "";
            WebViewOnNavigated = new Command(WebviewNavigated);
            WebViewOnNavigating = new Command(WebviewNavigating);
        }
        /// <summary>
        /// When no preview model is set, this only calls base, so no times are copied and the web
        /// view stays blank.
        /// </summary>
        public override async void OnPushed()
        {
            if (previewDocumentModel != null)
            {
                // Platform service used for the first, local check of network reachability.
                var networkService = DependencyService.Get<IDeviceSettingsService>();
                // Times are copied from the preview model whether or not the network is reachable,
                // so SendSignature relies on these values being set here.
                ArrivalSelectedTime = previewDocumentModel.ArrivalSelectedTime;
                ArrivalTimeInHours = previewDocumentModel.ArrivalTimeInHours;
                ArrivalTimeInHoursRequest = previewDocumentModel.ArrivalTimeInHoursRequest;

                // Only OriginalDepartTime is read by SendSignature for departure; unlike arrival,
                // no request time is copied to compare against.
                OriginalDepartTime = previewDocumentModel.OriginalDepartTime;
                DepartSelectedTime = previewDocumentModel.DepartSelectedTime;
                // Without a network the document is not loaded; the web view is blanked.
                if (!networkService.isNetworkReachable())
                {
                    _logger.LogInfo("Not connected to internet. Adding to Not Sent queue.");
                    await ShowOkAlert(AppResources.error, AppResources.noConnectionServer);
                    WebViewSource = String.Empty;
                }
                else
                {
                    // A reachable network but unreachable test host throws here; the exception is
                    // caught below, so it does not escape the async void OnPushed.
                    try
                    {
                    // Probes Constants.TestHost on TestPort within TestTimeout, so the server side
                    // must answer and not just the local network.
                    var isRemoteReachable = await CrossConnectivity.Current.IsRemoteReachable(Constants.TestHost, Constants.TestPort, Constants.TestTimeout);
                    if (!isRemoteReachable)
                    {
                        throw new InvalidOperationException("Connectivity Error");
                    }


                    // The document URL is set only after both the local check and the remote check
                    // pass.
                    WebViewSource = previewDocumentModel.DocumentUrl;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex);
                        await ShowOkAlert(AppResources.error, AppResources.noConnectionServer);
                        WebViewSource = String.Empty;
                    }
                }
            }
            // Runs after the awaits above, so it follows the alert or the source change on every
            // path.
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

        #region webview
        /// <summary>
        /// Shows the busy state when the web view starts loading a page; WebviewNavigated clears
        /// it.
        /// </summary>
        void WebviewNavigating(object obj)
        {
            this.IsBusy = true;
        }
        void WebviewNavigated(object obj)
        {
            this.IsBusy = false;
        }
        #endregion
        /// <summary>
        /// Checks the input, then submits one combined task for DetailGeneral; an early return
        /// leaves nothing stored or sent. imageStream may be null only when IsRefuseToSign is true.
        /// Every server result ends normally, with the outcome shown by an alert or by navigation.
        /// </summary>
        public async Task SendSignature(Stream imageStream)
        {
            // Stays empty when the signee refuses, so the signature payload then carries a
            // zero-length ESignature.
            var drawingBytes = new byte[0];
            var formats = new string[]
                { 
                    "MM/dd/yyyy HH:mm",
                    "MM/dd/yyyy HH:mm:ss"
                };
            // The name check comes first, so even a refusal needs a signee name.
            if (string.IsNullOrEmpty(SigneeName))
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_name_required);
                return;
            }

            if (IsRefuseToSign == false && imageStream == null)
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_sign_required);
                return;
            }
            // The using block keeps the loading indicator up until the whole submission has
            // finished, alerts included.
            using (StartLoading(AppResources.lblSendSignature))
            {
                if (IsRefuseToSign == false)
                {
                    drawingBytes = await SendDocumentViewModel.GetBytesFromStreamAsync(imageStream);
                    // A drawing of 1000 bytes or fewer, such as a nearly blank pad, is rejected
                    // with an alert, and nothing is stored or sent.
                    if (drawingBytes?.Length <= 1000)
                    {
                        await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_valid_sign_required);
                        return;
                    }
                    else
                    {
                        // Reloads the move by ExternalMoveId, so the fields read below come from
                        // the stored record.
                        DetailGeneral = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);
                        // Saves the drawing under the move; the returned path is attached to the
                        // document below.
                        var signImage = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "CAPTUREDSIGNATURE ", drawingBytes);

                        var document = new BeSendDocument
                        {
                            TypeSelector = SendDocumentTypeSelector.MoveDocument,
                            Id = DetailGeneral.ExternalMoveId,
                            MoveDocuments = new MoveDocuments
                            {
                                Name = "Signature Capture",
                                IsAdditional = false,
                                DocType = "Signature Capture"
                            }
                        };

                        document.MoveDocuments.Paths.Add(signImage);
                        // The image document is stored before the task runs, so it stays stored
                        // even when the server later rejects the submission.
                        _beSendDocumentRepository.Add(document);
                    }
                }
                var order = new BEOrder();
                var createRetailESignatureTask = new CombinedDateBillOfLadingESignature();
                // FillTaskDefinition fills shared call data on the task through ref, and Timezone
                // is read from the task after this call.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref createRetailESignatureTask);
                createRetailESignatureTask.ActivityCode = "RetailESignature";
                createRetailESignatureTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // No arrival update is sent when the requested time of day equals the picked one:
                // a request of 08:30:00 with 08:30 picked sends null, while picking 08:45 sends an
                // update built from ArrivalTimeInHours.
                if (ArrivalTimeInHoursRequest.TimeOfDay == ArrivalSelectedTime)
                {
                    createRetailESignatureTask.ArriveUpdateDto = null;
                }
                else
                {
                    // These custom formats use the current culture, so ':' becomes the culture's
                    // time separator; for example, 14:05 gives an ActivityTime of 14:05:00 with a
                    // colon separator.
                    var arriveActivityDate = ArrivalTimeInHours.ToString("yyyyMMdd");
                    var arriveActivityTime = ArrivalTimeInHours.ToString("HH:mm:ss");
                    createRetailESignatureTask.ArriveUpdateDto = order;
                    // GetDwellTimeBEOrder builds the order from the move and an invariant
                    // MM/dd/yyyy HH:mm string; the lines below then set its ids, times and
                    // indicators.
                    createRetailESignatureTask.ArriveUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                    createRetailESignatureTask.ArriveUpdateDto.MoveId = this.DetailGeneral.MoveId;
                    createRetailESignatureTask.ArriveUpdateDto.ExternalMoveId = this.DetailGeneral.ExternalMoveId;
                    createRetailESignatureTask.ArriveUpdateDto.ActivityDate = arriveActivityDate;
                    createRetailESignatureTask.ArriveUpdateDto.ActivityTime = arriveActivityTime;
                    createRetailESignatureTask.ArriveUpdateDto.ActivityTimeZone = createRetailESignatureTask?.Timezone;
                    // "A" marks the arrival update; the depart update below uses "D".
                    createRetailESignatureTask.ArriveUpdateDto.ArriveDepartIndicator = "A";
                    createRetailESignatureTask.ArriveUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                    // Signer name, signature flag and late reason are blank here; the signee name
                    // is sent only in the signature payload.
                    createRetailESignatureTask.ArriveUpdateDto.CustomerSignerName = string.Empty;
                    createRetailESignatureTask.ArriveUpdateDto.Signature = 0;
                    createRetailESignatureTask.ArriveUpdateDto.LateReasonCode = string.Empty;
                }
                // The depart update is always sent, built from OriginalDepartTime in the same way
                // as the arrival update.
                var departActivityDate = OriginalDepartTime.ToString("yyyyMMdd");
                var departActivityTime = OriginalDepartTime.ToString("HH:mm:ss");
                createRetailESignatureTask.DepartUpdateDto = order;
                createRetailESignatureTask.DepartUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, OriginalDepartTime.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                createRetailESignatureTask.DepartUpdateDto.MoveId = this.DetailGeneral.MoveId;
                createRetailESignatureTask.DepartUpdateDto.ExternalMoveId = this.DetailGeneral.ExternalMoveId;
                createRetailESignatureTask.DepartUpdateDto.ActivityDate = departActivityDate;
                createRetailESignatureTask.DepartUpdateDto.ActivityTime = departActivityTime;
                createRetailESignatureTask.DepartUpdateDto.ActivityTimeZone = createRetailESignatureTask?.Timezone;
                createRetailESignatureTask.DepartUpdateDto.ArriveDepartIndicator = "D";
                createRetailESignatureTask.DepartUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                createRetailESignatureTask.DepartUpdateDto.CustomerSignerName = string.Empty;
                createRetailESignatureTask.DepartUpdateDto.Signature = 0;
                createRetailESignatureTask.DepartUpdateDto.LateReasonCode = string.Empty;
                // The signature payload combines the drawing bytes, the signee, the refusal flag
                // and data from the reloaded move.
                createRetailESignatureTask.DetentionSignatureDto = new RetailBOLESignatureRequest();
                createRetailESignatureTask.DetentionSignatureDto.ESignature = drawingBytes;
                createRetailESignatureTask.DetentionSignatureDto.ExternalMoveId = this.DetailGeneral.ExternalMoveId;
                // A null or empty note becomes an empty string, so CustomerNotes is never null.
                createRetailESignatureTask.DetentionSignatureDto.CustomerNotes = string.IsNullOrEmpty(DetailGeneral.CustomerSignatureNote) ? string.Empty : DetailGeneral.CustomerSignatureNote;
                createRetailESignatureTask.DetentionSignatureDto.FacilityCode = DetailGeneral.DestinationId;
                createRetailESignatureTask.DetentionSignatureDto.SendEmail = DetailGeneral.SendCustomerPODCopy;
                createRetailESignatureTask.DetentionSignatureDto.SigneeFullName = SigneeName;
                createRetailESignatureTask.DetentionSignatureDto.CustomerCode = DetailGeneral.BillToCustomerId;
                createRetailESignatureTask.DetentionSignatureDto.OriginBillOfLadingContentManagerId = DetailGeneral.OriginBillOfLadingContentManagerId;
                createRetailESignatureTask.DetentionSignatureDto.EquipmentScacCode = this.DetailGeneral.EquipmentProgramRequested;
                createRetailESignatureTask.DetentionSignatureDto.EquipmentNo = this.DetailGeneral.ContainerNumber;
                // Joins prefix and number with no separator, e.g. "XY" and "12345" give "XY12345";
                // a null part adds nothing.
                createRetailESignatureTask.DetentionSignatureDto.ChassisNo = $"{this.DetailGeneral.ChassisPrefix}{this.DetailGeneral.ChassisNumber}";
                // Arrive and depart times go with seconds and the invariant culture, unlike the
                // minute-precision strings given to GetDwellTimeBEOrder.
                createRetailESignatureTask.DetentionSignatureDto.ArriveTime = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                createRetailESignatureTask.DetentionSignatureDto.DepartTime = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                createRetailESignatureTask.DetentionSignatureDto.RefusedToSign = IsRefuseToSign;
                // Empty when nothing was refused, or "Refused to sign" as set by
                // RefuseSignatureCommand.
                createRetailESignatureTask.DetentionSignatureDto.RefusalReason = string.IsNullOrEmpty(RefusalReason) ? string.Empty : RefusalReason;

                // Runs the task and returns a BEResult whose Result code drives the handling
                // below.
                var task = await TaskManager.Current.ExecuteStoreTaskAsync<BEResult>(createRetailESignatureTask);

                // An expired session comes first: no result code is handled and no navigation
                // happens, only HandleSessionExpiry(true).
                if (SessionHelper.SessionExpiryValidator(task))
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("Autologin from SendSignature");
                    HandleSessionExpiry(true);
                }
                else
                {
                    switch (task.Result)
                    {
                        case (int)Constants.Errors.OperationException:
                            await ShowOkAlert(AppResources.error, task.ResultMessage);
                            break;
                        // OK and the three detention-sign codes are all treated as accepted and
                        // share the same local update.
                        case (int)Constants.Errors.OK:
                        case (int)Constants.Errors.DetentionSignConsOrCurrentMoveNull:
                        case (int)Constants.Errors.DetentionSignConsOrCurrentMoveNotNull:
                        case (int)Constants.Errors.DetentionSignConsFacilityResolveError:
                            _logger.LogInfo($"CreateRetailBOLESignConsolidatedAsync :: {DetailGeneral.GetMoveOriginDestinationIndicator() + DetailGeneral.GetMoveArrivalDepartureIndicator()} :: {task.Result} :: {task.ResultMessage}");

                            // DetailGeneral is replaced by the ongoing move here, so every update
                            // below acts on what GetOnGoingMove returns.
                            DetailGeneral = _readMove.GetOnGoingMove();

                            // Keeps the submitted departure time under the ShareSaveDateHour key.
                            _persistentStorageManager.AddValue("ShareSaveDateHour", OriginalDepartTime);
                            DetentionSignatureDetails = _beDetentionSignatureRepository.GetDetentionSignatureObject();
                            // The signature record is optional; when it exists it is marked
                            // signed, its button is hidden, and it is linked to the move.
                            if (DetentionSignatureDetails != null)
                            {
                                DetentionSignatureDetails.IsDetentionSigned = true;
                                DetentionSignatureDetails.IsDetentionButtonVisible = false;
                                DetentionSignatureDetails.MoveId = DetailGeneral.ExternalMoveId;
                                _beDetentionSignatureRepository.Update(DetentionSignatureDetails);
                            }
                            // An empty origin geofence array is set to null before the move is
                            // saved; a non-empty one is kept.
                            if (DetailGeneral.GeofenceDataOriginXY != null && DetailGeneral.GeofenceDataOriginXY.Length == 0)
                            {
                                DetailGeneral.GeofenceDataOriginXY = null;
                            }
                            // Destination times and flags are finalized only when the move's state
                            // is Done.
                            if (DetailGeneral.CurrentState() == DetailState.Done)
                            {
                                // Arrival times are overwritten only when an arrival update was
                                // sent, that is, when the picked arrival time differed from the
                                // requested one.
                                if (createRetailESignatureTask.ArriveUpdateDto != null)
                                {
                                    DetailGeneral.TimeArrivalDest = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.DestinationArrivalDateCopy = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                                }
                                // Both departure strings use the current culture, while
                                // DestinationArrivalDateCopy uses the invariant culture.
                                DetailGeneral.DestinationDepartureDateCopy =
                                                        OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");

                                DetailGeneral.TimeDepartureDest = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                DetailGeneral.DepartureDestConfirmed = true;
                                DetailGeneral.DepartureDestType = 1;
                                DetailGeneral.DestinationEndTimeRequested = false;
                                DetailGeneral.IsDetentioneSignatureVisible = false;
                                DetailGeneral.IsDetentioneSignatureCaptured = true;
                                // Records this move as the last one finished by hand.
                                _persistentStorageManager.AddValue("LAST FINISHED MANUAL MOVEID", DetailGeneral.ExternalMoveId);
                            }
                            
                            // Saved in every accepted case, whether or not the Done block ran.
                            _readMove.UpdateMove(DetailGeneral);
                            _navigator.RemoveUptoSecondLastPageFromStack();
                            break;
                        default:
                            // Any other code shows a generic error; the image document stored
                            // earlier stays stored.
                            await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the origin bill of lading by its content key. Android writes it as a PDF once
        /// storage permission is granted; iOS caches it and shows it in the web view. Errors are
        /// only logged. The expression body builds a new command on every get.
        /// </summary>
        public ICommand DownloadDocument => CreateCommand(async () =>
        {
            var base64 = string.Empty;
            var document = new BEDocument
            {
                Result = (int)Constants.Errors.Unknown,
                ResultMessage = ""
            };
            var downloadFile = DependencyService.Get<IDocumentService>();
            using (StartLoading(AppResources.LoadingMessage))
            {
                try
                {
                    _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");
                    var task = new GetDocumentFromCMTask();
                    task.contentKey = DetailGeneral.OriginBillOfLadingContentManagerId;
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                    document = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(task);
                    if (document != null && document.document != null)
                    {
                        // The bytes are turned into base64 here and decoded again before each
                        // platform writes them.
                        base64 = Convert.ToBase64String(document.document);

                        if (Device.RuntimePlatform == Device.Android)
                        {
                            // Because of ConfigureAwait(false), the code after this await may run
                            // off the UI thread, including the alert and the file write.
                            var downlaodReq = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>().ConfigureAwait(false);
                            if (downlaodReq != PermissionStatus.Granted)
                            {
                                // The rationale alert is shown only when the platform asks for it,
                                // and the permission request follows either way.
                                var shouldShowRationale = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage);
                                if (shouldShowRationale)
                                {
                                    await Application.Current.MainPage.DisplayAlert(Permission.Storage + AppResources.permissionRequest, AppResources.permissionMessage, AppResources.permissionOK);
                                }

                                downlaodReq = await RequestPermission(Permission.Storage);

                            }

                            // The file is written only when permission is granted; a denial writes
                            // nothing and shows nothing.
                            if (downlaodReq == PermissionStatus.Granted && !string.IsNullOrEmpty(base64))
                            {
                                byte[] bytes = Convert.FromBase64String(base64);
                                // The name is ExternalMoveId followed by the current tick count
                                // and ".pdf"; for example, move 5001 at tick 638000 gives
                                // 5001638000.pdf.
                                downloadFile?.DownloadDocumentWithByteArray(string.Format("{0}{1}.{2}", DetailGeneral.ExternalMoveId, DateTime.Now.Ticks.ToString(), "pdf"), "pdf", bytes, "application/pdf");
                            }
                        }
                        else if (Device.RuntimePlatform == Device.iOS)
                        {
                            var bytes = Convert.FromBase64String(base64);
                            // A blank return value leaves the web view unchanged.
                            var url = downloadFile.WriteDataToCache(string.Format("{0}{1}.{2}", DetailGeneral.ExternalMoveId, DateTime.Now.Ticks.ToString(), "pdf"), bytes, "application/pdf");
                            if (!string.IsNullOrWhiteSpace(url))
                            {
                                WebViewSource = url;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                }
            }
        });

        public string WebViewSource
        {
            get { return _webViewSource; }
            set
            {
                SetProperty(ref _webViewSource, value);
            }
        }

        /// <summary>
        /// Returns Unknown when the request throws or when its result lacks the permission; the
        /// caller treats anything but Granted as not granted.
        /// </summary>
        public static async Task<PermissionStatus> RequestPermission(Permission permission)
        {
            var status = PermissionStatus.Unknown;

            try
            {
                var result = await CrossPermissions.Current.RequestPermissionsAsync(new[] { permission });
                if (result.ContainsKey(permission))
                    status = result[permission];
            }
            catch { }

            return status;
        }

        /// <summary>
        /// OnPushed reads this once; when it is null, no times are copied and no document is
        /// loaded.
        /// </summary>
        public PreviewDocumentModel previewDocumentModel
        {
            get { return _previewDocumentModel; }
            set
            {
                SetProperty(ref _previewDocumentModel, value);
            }
        }

        public string DateToday
        {
            get { return _dateToday; }
            set { SetProperty(ref _dateToday, value); }
        }
        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }
        public string Disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        public string SigneeName
        {
            get { return _signeeName; }
            set { SetProperty(ref _signeeName, value); }
        }

        public DateTime ArrivalTimeInHours
        {
            get { return _arrivalTimeInHours; }
            set { SetProperty(ref _arrivalTimeInHours, value); }
        }

        public DateTime ArrivalTimeInHoursRequest
        {
            get { return _arrivalTimeInHoursRequest; }
            set { SetProperty(ref _arrivalTimeInHoursRequest, value); }
        }

        public DateTime DepartureTimeInHours
        {
            get { return _departureTimeInHours; }
            set { SetProperty(ref _departureTimeInHours, value); }
        }

        public DateTime DepartureTimeInHoursRequest
        {
            get { return _departureTimeInHoursRequest; }
            set { SetProperty(ref _departureTimeInHoursRequest, value); }
        }

        public TimeSpan ArrivalSelectedTime
        {
            get { return _arrivalSelectedTime; }
            set { SetProperty(ref _arrivalSelectedTime, value); }
        }

        public TimeSpan DepartSelectedTime
        {
            get { return _departSelectedTime; }
            set { SetProperty(ref _departSelectedTime, value); }
        }

        public DateTime TriggerTime
        {
            get { return _triggerTime; }
            set { SetProperty(ref _triggerTime, value); }
        }

        public DateTime OriginalDepartTime
        {
            get { return _originalDepartTime; }
            set { SetProperty(ref _originalDepartTime, value); }
        }

        public BERetailESignature DetentionSignatureDetails
        {
            get { return _detentionSignatureDetails; }
            set { SetProperty(ref _detentionSignatureDetails, value); }
        }

        public string RefusalReason
        {
            get { return _refusalReason; }
            set { SetProperty(ref _refusalReason, value); }
        }

        public bool IsRefuseToSign
        {
            get { return _isRefuseToSign; }
            set { SetProperty(ref _isRefuseToSign, value); }
        }
        /// <summary>
        /// Pops this page without storing or sending anything.
        /// </summary>
        public ICommand OnCancelButton => CreateCommand(async () =>
        {
            await _navigator.PopAsync();
        });

        /// <summary>
        /// Opens the email popup on the current move.
        /// </summary>
        public ICommand AddEmailTapped => CreateCommand(async () =>
        {
            await _navigator.PushPopUpAsync<AddEmailPopupViewModel>((vm) =>
            {
                vm.DetailGeneral = DetailGeneral;
            });
        });

        /// <summary>
        /// Opens the notes popup on the current move.
        /// </summary>
        public ICommand AddNotesTapped => CreateCommand(async () =>
        {
            await _navigator.PushPopUpAsync<AddNotesPopupViewModel>((vm) =>
            {
                vm.DetailGeneral = DetailGeneral;
            });
        });

        /// <summary>
        /// Only a Yes answer sets the refusal; after that, SendSignature skips the drawing checks
        /// and does not store an image.
        /// </summary>
        public ICommand RefuseSignatureCommand => CreateCommand(async () =>
        {
            var result = await ShowYesNoAlert(AppResources.warning, AppResources.refuseSignature_warning);

            if (result)
            {
                IsRefuseToSign = true;
                RefusalReason = "Refused to sign";
            }
        });
    }
}
