/*
 * Drives the move detail screen: validating and starting a move state change, attaching and
 * detaching refresh handlers as the page appears and disappears, and building the toolbar menu for
 * a move. A state change checks GPS first, then runs inside IsTimeToRunService, which gets the
 * validation and route steps as a callback; IsRequiredObsalia then gets two callbacks that lead to
 * RailBillingWS or RailBillingWSDetention. IsLoading is shared by the background, geofence and UI
 * refresh handlers, so a refresh that arrives while another is marked as running is dropped. Each
 * early exit of a transition sets MoveHelper.IsEventBusy back to false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using FrameworkLogger = TELDEVIA.Xamarin.Forms.Logging.Abstract.ILogger;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        /// <summary>
        /// Validations run in this order: GPS enabled, then (inside IsTimeToRunService) the smart
        /// lock geofence check and the distance threshold check. Each failure shows an alert, sets
        /// MoveHelper.IsEventBusy to false, logs it and returns. The success path does not touch
        /// the flag here.
        /// </summary>
        public async Task MoveStateTransition()
        {
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await this.ShowOkAlert(string.Empty, AppResources.lblGpsException);
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                return;
            }

            await IsTimeToRunService(
                async () =>
                {
                    // Both branches run the distance check, so turning on SMART_LOCK only adds the
                    // geofence check in front of it.
                    if (_persistentStorageManager.ReadValue<bool>(ViewConstants.SMART_LOCK))
                    {
                        // The origin/destination string is both the value checked against the
                        // geofence and the text put into the error message.
                        var location = DetailGeneral.GetMoveOriginDestinationString();

                        if (IsSiteGeofenced(location))
                        {
                            await this.ShowOkAlert(AppResources.error,
                                string.Format(AppResources.error_msg_smart_lock, location));
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                            return;
                        }

                        // The alert shows the configured limit EventValidationDistanceInKM, not
                        // the measured distance.
                        if (IsOutsideThresholdKM())
                        {
                            await this.ShowOkAlert(AppResources.error,
                                string.Format(AppResources.error_msg_event_threshold_distance,
                                    EventValidationDistanceInKM));
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                            return;
                        }
                    }
                    else
                    {
                        if (IsOutsideThresholdKM())
                        {
                            await this.ShowOkAlert(AppResources.error,
                                string.Format(AppResources.error_msg_event_threshold_distance,
                                    EventValidationDistanceInKM));
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                            return;
                        }
                    }

                    // The screen action is recorded only after every validation has passed.
                    _appseeService.RecordScreenAction("MOVE_STATE_CHANGE_ACTION");

                    //Rail Move
                    await IsRequiredObsalia(async () =>
                            {
                                // In this callback billing does not run now. The route selection
                                // page gets the current DetailGeneral, and RailBillingWS runs only
                                // when that page invokes ActionRouteSelection.
                                await _navigator.PushAsync<SelectRouteViewModel>(x =>
                                {
                                    x.DetailGeneral = DetailGeneral;
                                    x.ActionRouteSelection = async () =>
                                    {
                                        await RailBillingWS();
                                    };
                                });
                            },
                            async () =>
                            {
                                // This callback skips route selection and runs RailBillingWS at
                                // once.
                                await RailBillingWS();
                            }
                    );
                }
            );
        }

        /// <summary>
        /// Detention e-signature variant. It keeps the GPS check and the IsTimeToRunService and
        /// IsRequiredObsalia flow, but has no smart lock, geofence or distance checks and records
        /// no screen action. Both callbacks end in RailBillingWSDetention.
        /// </summary>
        public async Task MoveStateTransition_DetentionESignature()
        {
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await this.ShowOkAlert(string.Empty, AppResources.lblGpsException);
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                return;
            }

            await IsTimeToRunService(
                async () =>
                {
                    await IsRequiredObsalia(async () =>
                            {
                                await _navigator.PushAsync<SelectRouteViewModel>(x =>
                                {
                                    x.DetailGeneral = DetailGeneral;
                                    x.ActionRouteSelection = async () =>
                                    {
                                        await RailBillingWSDetention();
                                    };
                                });
                            },
                            async () =>
                            {
                                await RailBillingWSDetention();
                            }
                    );
                }
            );
        }

        public ICommand SettingCustomTime
        {
            get
            {
                return CreateCommand<object>(arg =>
                {
                    // The unboxing cast throws if arg is null or is not a boxed DateTime.
                    var time = (DateTime)arg;
                });
            }
        }

        public Action ActionCompletedADManual { get; set; }

        public Action ActionCompletedADAuto { get; set; }

        public bool IsFromADAuto { get; set; }

        /// <summary>
        /// OnPushed reads this flag and clears it before awaiting, so only the first push after it
        /// is set starts the move.
        /// </summary>
        public bool IsStartAction { get; set; }

        /// <summary>
        /// Set to DateTime.Now in OnPushed just before ExecuteTransition runs for an ongoing move.
        /// </summary>
        private DateTime newConfirmationDate { get; set; }

        /// <summary>
        /// These bindable properties share one pattern: SetProperty writes the backing field and
        /// raises a change notification under the property's own name, so bound views refresh.
        /// </summary>
        public string CurrentDateTime
        {
            get => _currentDateTime;
            set => SetProperty(ref _currentDateTime, value, nameof(CurrentDateTime));
        }

        public string AppointmentDates
        {
            get => _appointmentDates;
            set => SetProperty(ref _appointmentDates, value, nameof(AppointmentDates));
        }

        public string HazardousMaterial
        {
            get => _hazardousMaterial;
            set => SetProperty(ref _hazardousMaterial, value, nameof(HazardousMaterial));
        }

        public bool PurchaseOrderExists
        {
            get => _purchaseOrderExists;
            set => SetProperty(ref _purchaseOrderExists, value, nameof(PurchaseOrderExists));
        }

        public bool RouteEnable
        {
            get => _routeEnable;
            set => SetProperty(ref _routeEnable, value, nameof(RouteEnable));
        }

        public bool RouteBackgroundColor
        {
            get => _routeBackgroundColor;
            set => SetProperty(ref _routeBackgroundColor, value, nameof(RouteBackgroundColor));
        }

        public string RouteLabelText
        {
            get => _routeLabelText;
            set => SetProperty(ref _routeLabelText, value, nameof(RouteLabelText));
        }

        public string TimeArrivalOrig
        {
            get => _timeArrivalOrig;
            set => SetProperty(ref _timeArrivalOrig, value, nameof(TimeArrivalOrig));
        }

        public string TimeDepartureOrig
        {
            get => _timeDepartureOrig;
            set => SetProperty(ref _timeDepartureOrig, value, nameof(TimeDepartureOrig));
        }

        public string TimeArrivalDest
        {
            get => _timeArrivalDest;
            set => SetProperty(ref _timeArrivalDest, value, nameof(TimeArrivalDest));
        }

        public string TimeDepartureDest
        {
            get => _timeDepartureDest;
            set => SetProperty(ref _timeDepartureDest, value, nameof(TimeDepartureDest));
        }

        public string ContainerNumber
        {
            get => _containerNumber;
            set => SetProperty(ref _containerNumber, value, nameof(ContainerNumber));
        }

        public string ChassisNumber
        {
            get => _chassisNumber;
            set => SetProperty(ref _chassisNumber, value, nameof(ChassisNumber));
        }

        public string LblUpdatePlace
        {
            get => _lblUpdatePlace;
            set => SetProperty(ref _lblUpdatePlace, value, nameof(LblUpdatePlace));
        }

        public string LblOriginDestinyPlace
        {
            get => _lblOriginDestinyPlace;
            set => SetProperty(ref _lblOriginDestinyPlace, value, nameof(LblOriginDestinyPlace));
        }

        public string OriginDestinyPlace
        {
            get => _originDestinyPlace;
            set => SetProperty(ref _originDestinyPlace, value, nameof(OriginDestinyPlace));
        }

        public string OriginDestinyPlacePart
        {
            get => _originDestinyPlacePart;
            set => SetProperty(ref _originDestinyPlacePart, value, nameof(OriginDestinyPlacePart));
        }

        public string CustomTittle
        {
            get => _customTittle;
            set => SetProperty(ref _customTittle, value, nameof(CustomTittle));
        }

        /// <summary>
        /// A plain auto-property: setting it raises no change notification, so a bound view does
        /// not see later changes.
        /// </summary>
        public string TemperatureUnit { get; set; }

        #region CONSTRUCTORS

        /// <summary>
        /// Stores the injected services in fields and passes four of them to the base class. The
        /// user record is loaded under the "UserName" key.
        /// </summary>
        public MoveDetailViewModel(ISessionRepository<bool> sessionConnection, INavigator navigator,
            IReadMove readMove, IPersistentStorageManager persistentStorageManager,
            IPlannedMovesAction plannedMovesAction, IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, IBeSendDocumentRepository beSendDocumentRepository, IFolderProvider folderProvider, IUserRepository userRepository, IGpsRepository gpsRepository, INetworkInfoManager networkInfoManager, TaskMoveDetailRepository taskMoveDetailRepository, ISendRailBillingRepository sendRailBillingRepository,
            IBeDetentionSignatureRepository beDetentionSignatureRepository, IBeEquipmentSizeTypesRepository beEquipmentSizeTypeRepo, IMoveDetailRepository moveDetailRepository, IBeRetailESignatureRepository beRetailESignatureRepository, IPeelPileRepository peelPileRepository)
            : base(webServiceCallingInfomationProvider, plannedMovesAction, persistentStorageManager, userRepository)
        {
            _navigator = navigator;
            _readMove = readMove;
            _sessionConnection = sessionConnection;
            _persistentStorageManager = persistentStorageManager;
            _plannedMovesAction = plannedMovesAction;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _beSendDocumentRepository = beSendDocumentRepository;
            _beSizeTypeRepository = beEquipmentSizeTypeRepo;
            _folderProvider = folderProvider;
            _userRepository = userRepository;
            _gpsRepository = gpsRepository;
            _moveDetailRepository = moveDetailRepository;
            _networkInfoManager = networkInfoManager;
            _sendRailBillingRepository = sendRailBillingRepository;
            _beRetailESignatureRepository = beRetailESignatureRepository;
            _beDetentionSignatureRepository = beDetentionSignatureRepository;
            _peelPileRepository = peelPileRepository;
            // This value is read again in OnAppearing, so it reflects updates made while the
            // screen was hidden.
            userData = _userRepository.FindByKey("UserName");
            // The handler is attached to a static event. It is detached in OnDisappearing and
            // attached again in OnAppearing.
            App.UIUpdateFromBackground += Current_UIUpdate;
        }

        /// <summary>
        /// Handles the static background update event. If IsLoading is already true the call is
        /// dropped. Otherwise the flag is set and UpdateUI runs on the thread pool. The
        /// ContinueWith clears IsLoading however the task ends, including when it faults. The catch
        /// only sees exceptions thrown while starting the task.
        /// </summary>
        private void Current_UIUpdate(string msg)
        {
            _logger.LogInfo("Current_UIUpdate");
            if (IsLoading)
                return;
            try
            {
                IsLoading = true;
                var task = Task.Run(() =>
                {
                    UpdateUI();
                }).ContinueWith((t) => { IsLoading = false; });
            }
            catch (Exception e)
            {
                _logger.LogError("Exception in Current_UIUpdate:" + e);
            }
        }

        #endregion

        #region CUSTOM IMPLEMENTATION

        /// <summary>
        /// Chooses one of three paths. If IsStartAction and ExecuteOnGoingMoveTransition are both
        /// true, it stamps the confirmation time, runs ExecuteTransition, then clears
        /// ExecuteOnGoingMoveTransition. If only IsStartAction is true, it calls
        /// StartMoveDetail(true). Otherwise it calls UpdateAfterTransaction(true). Being async
        /// void, its exceptions cannot be awaited by the caller.
        /// </summary>
        public override async void OnPushed()
        {
            if (IsStartAction && ExecuteOnGoingMoveTransition)
            {
                IsStartAction = false;
                newConfirmationDate = DateTime.Now;
                await ExecuteTransition();
                ExecuteOnGoingMoveTransition = false;
            }
            else if (IsStartAction)
            {
                IsStartAction = false;
                await StartMoveDetail(true);
            }
            else
            {
                await UpdateAfterTransaction(true);
            }
            // After any of the three paths, the size/type text is rebuilt and its two formatted
            // properties are notified so the view redraws them.
            BuildContainerChassisSizeType();
            OnPropertyChanged("ContainerSizeTypeFormatted");
            OnPropertyChanged("ChassisSizeTypeFormatted");
            BuildChassisContainer(DetailGeneral);
            base.OnPushed();
        }

        private bool changeTime = true;
        private ObservableCollection<DocumentScanStatus> _lstRequiredDocumentStatusView = new ObservableCollection<DocumentScanStatus>();
        /// <summary>
        /// Re-attaches the refresh handlers and message subscriptions that OnDisappearing removes,
        /// reloads the user record, and updates the bobtail and retail e-signature state.
        /// </summary>
        public override void OnAppearing()
        {
            GeofenceTallaVio.isValidScreen = true;
            HandlerReceivedObsaliaMessage();
            HandlerReceivedGeofencingMessage();
            HandlerReceivedUIUpdateMessage();
            HandlerReceivedStartFailedUIUpdateMessage();
            userData = _userRepository.FindByKey("UserName");
            // The event handlers are detached in OnDisappearing. Adding one here without removing
            // it there would stack duplicate handlers on each return to the screen.
            TaskManager.Current.RefreshMove += Current_RefreshMove;
            GeofenceTallaVio.ScreenRefresh += Current_ScreenRefresh;
            // The constructor has already attached this handler. Removing it before adding keeps
            // exactly one subscription: without the removal, the first appearance would leave two,
            // and each background update would call Current_UIUpdate twice.
            App.UIUpdateFromBackground -= Current_UIUpdate;
            App.UIUpdateFromBackground += Current_UIUpdate;
            CheckForBobtailMoveAndManageCompleteButton();
            CheckForUIUpdateAfterRestailESignature();
            // With a null or empty container number, peel pile validation and the selection are
            // both switched off.
            if (string.IsNullOrEmpty(ContainerNumber))
            {
                PeelPileValidation = false;
                IsSelected = false;
            }
            base.OnAppearing();
        }

        /// <summary>
        /// Runs synchronously on the event's thread. IsLoading is set, then cleared in finally even
        /// after an exception. Because the handler checks the same flag, a geofence refresh is
        /// dropped while a background refresh is running, and the reverse.
        /// </summary>
        private void Current_ScreenRefresh(GeofencingMessage message)
        {
            if (IsLoading)
                return;
            try
            {
                _logger.LogInfo("Initiated UI Refresh");
                IsLoading = true;
                UpdateUIOnGeofenceStatus(message);
            }
            catch (Exception e)
            {
                _logger.LogError("Exception in Current_ScreenRefresh:" + e);
            }
            finally
            {
                _logger.LogInfo("Ended UI Refresh");
                IsLoading = false;
            }
        }

        /// <summary>
        /// Groups the geofence statuses. Arrival, departure and auto-start refresh the move under a
        /// loading message and may pop the page. Auto-finish only refreshes. UpdateUI delegates to
        /// UpdateUI(). Any other status is ignored.
        /// </summary>
        private void UpdateUIOnGeofenceStatus(GeofencingMessage o)
        {
            if (o.Status == GeofencingMessage.UpdateArrival.Status ||
                o.Status == GeofencingMessage.UpdateDeparture.Status ||
                o.Status == GeofencingMessage.AutoStartNextMove.Status)
            {
                var message = string.Empty;
                // The switch compares against GeofenceStatus values, and the if above limits it to
                // the three statuses handled here. AutoStartNextMove reuses the departure text.
                switch (o.Status)
                {
                    case GeofenceStatus.UpdateArrival:
                        message = AppResources.lblSendingAutoArrival;
                        break;
                    case GeofenceStatus.UpdateDeparture:
                        message = AppResources.lblSendingAutoDeparture;
                        break;
                    case GeofenceStatus.AutoStartNextMove:
                        message = AppResources.lblSendingAutoDeparture;
                        break;
                }

                // The refresh is queued to the main thread, so Current_ScreenRefresh returns, and
                // clears IsLoading, before it runs.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    using (StartLoading(message))
                    {
                        await UpdateAfterTransaction(true);
                        Infrastructure.Infrastructure.Logger.Current.LogInfo($"Event update from Current_ScreenRefresh -- PRO# {DetailGeneral.ExternalMoveId} : {o.Status} ");
                        await Task.Delay(ProgressDuration);
                    }

                    // The flag is written back to false before the page is removed, so a later
                    // refresh does not pop another page.
                    if (_persistentStorageManager.ReadValue<bool>("IS_MOVE_ALREADY_FINISHED"))
                    {
                        _persistentStorageManager.AddValue<bool>("IS_MOVE_ALREADY_FINISHED", false);
                        _navigator.RemoveLastPageFromStack();
                    }
                });
            }
            else if (o.Status == GeofencingMessage.AutoFinishMove.Status)
            {
                // Auto-finish shows the departure text and does not check the already-finished
                // flag.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    using (StartLoading(AppResources.lblSendingAutoDeparture))
                    {
                        await UpdateAfterTransaction(true);
                        Infrastructure.Infrastructure.Logger.Current.LogInfo($"AutoFinishMove from Current_ScreenRefresh -- PRO# {DetailGeneral.ExternalMoveId} ");
                        await Task.Delay(ProgressDuration);
                    }
                });
            }
            else if (o.Status == GeofencingMessage.UpdateUI.Status)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// Calls base.UpdateUI first, then queues the reload to the main thread, since this can be
        /// reached from a thread-pool task. UpdateAfterTransaction(false) is passed false, where
        /// the geofence paths pass true. The loading overlay stays up for an extra
        /// ProgressDuration.
        /// </summary>
        protected override void UpdateUI()
        {
            base.UpdateUI();
            _logger.LogInfo("MoveDetail :: UpdateUI");
            Device.BeginInvokeOnMainThread(async () =>
            {
                using (StartLoading(AppResources.LoadingMessage))
                {
                    await UpdateAfterTransaction(false);
                    await Task.Delay(ProgressDuration);
                }
            });
        }

        /// <summary>
        /// Mirrors OnAppearing: detaches the three event handlers attached there and drops this
        /// instance's MessagingCenter subscriptions for the listed message keys, then clears
        /// IsBobTail.
        /// </summary>
        public override void OnDisappearing()
        {
            GeofenceTallaVio.ScreenRefresh -= Current_ScreenRefresh;
            TaskManager.Current.RefreshMove -= Current_RefreshMove;
            App.UIUpdateFromBackground -= Current_UIUpdate;
            MessagingCenter.Unsubscribe<TickedMessage, IList<ToolItems>>(this, "Send");
            MessagingCenter.Unsubscribe<RouteHeaderMessaging>(this, "RouteHeader");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "UIUpdate");
            MessagingCenter.Unsubscribe<TickedMessage, string>(this, "ScrollToBottom");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "StartFailedUpdateUI");
            IsBobTail = false;
        }


        #region PROPERTIES

        /// <summary>
        /// The move record shared by the transitions, the size/type builders and the route
        /// selection page.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get => _detailGeneral;
            set => SetProperty(ref _detailGeneral, value, nameof(DetailGeneral));
        }

        public IList<ToolItems> LstTools
        {
            get => _lstTools;
            set => SetProperty(ref _lstTools, value, nameof(LstTools));
        }

        #endregion

        #region METHODS THAT RETURN A TASK

        /// <summary>
        /// Builds the menu in a fixed order. Each entry pairs an action key with a localized label.
        /// StartMove depends on GetStartMoveStatus rather than moveOption. ADConfirmation also
        /// needs LockManualUpdate to be false. Example: if only isRates and isFinishMove are true
        /// and GetStartMoveStatus returns false, the result is Rates, FinishMove, PrintDoc.
        /// </summary>
        public Task<List<ToolItems>> LstToolItems(MoveDetailOption moveOption)
        {
            var list = new List<ToolItems>();

            if (GetStartMoveStatus())
                list.Add(new ToolItems("StartMove", AppResources.menu_manual_ad_start_move));

            if (moveOption.isStopMove)
                list.Add(new ToolItems("StopMove", AppResources.menu_manual_ad_stop_move));

            if (moveOption.isConfirmation && !LockManualUpdate)
                list.Add(new ToolItems("ADConfirmation", AppResources.menu_manual_ad_confirmation));

            if (moveOption.isRailBilling)
                list.Add(new ToolItems("EnterRailBilling", AppResources.menu_enter_rail_billing));

            if (moveOption.isRates)
                list.Add(new ToolItems("Rates", AppResources.menu_rates));

            if (moveOption.isConfirmRailBilling)
                list.Add(new ToolItems("ConfirmRailBilling", AppResources.menu_confirm_rail_billing));

            if (moveOption.isRouteDetails)
                list.Add(new ToolItems("RouteDetails", AppResources.menu_manual_move_route));

            if (moveOption.isRouteSelection)
                list.Add(new ToolItems("RouteSelection", AppResources.menu_manual_route_selection));

            if (moveOption.isSendDocument)
                list.Add(new ToolItems("SendDocument", AppResources.menu_send_document));

            if (moveOption.isViewEvents)
                list.Add(new ToolItems("ViewEvents", AppResources.menu_view_events));

            if (moveOption.isRefreshHistory)
                list.Add(new ToolItems("RefreshHistory", AppResources.menu_refresh_history));

            if (moveOption.isDeleteHistory)
                list.Add(new ToolItems("DeleteHistory", AppResources.menu_delete_history));

            if (moveOption.isSendSignature)
                list.Add(new ToolItems("SendSignature", AppResources.menu_send_signature));

            if (moveOption.isRetailESignature)
                list.Add(new ToolItems("RetailESignature", AppResources.retail_e_signature));

            if (moveOption.isDvirInformation)
                list.Add(new ToolItems("DvirInformation", AppResources.menu_send_dvir_information));

            if (moveOption.isRequiredDocuments)
                list.Add(new ToolItems("RequiredDocuments", AppResources.menu_required_documents));

            if (moveOption.isPortDetention)
                list.Add(new ToolItems("PortDetention", AppResources.menu_port_detention_arrival));

            if (moveOption.isFinishMove)
                list.Add(new ToolItems("FinishMove", AppResources.menu_manual_ad_finish_move));

            // PrintDoc is added in every case, so the list is never empty.
            list.Add(new ToolItems("PrintDoc", AppResources.printDoc));

            // No asynchronous work happens here; the list is wrapped in an already completed task.
            return Task.FromResult(list);
        }

        #endregion

        #endregion
    }
}
