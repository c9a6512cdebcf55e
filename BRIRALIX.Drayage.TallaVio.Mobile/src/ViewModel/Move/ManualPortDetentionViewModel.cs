/*
 * Drives the screen where the driver records a manual port detention event at the origin or
 * destination of the ongoing move. OnPushed builds the labels from DetailGeneral, which the caller
 * must set first, and starts a timer whose ticks keep CurrentDateTime and the timestamp to send up
 * to date. InitiatePDCommand checks GPS and whether this event was already recorded, then calls
 * SendManualPortDetention. That method marks the event as sending, posts an
 * UpdatePortDetentionArrivalManualTask online and branches on the result code. On success it
 * clears the secondary geofence data for that end and calls ActionCompletedPortDetentionManual,
 * removing the page unless a session renewal took place.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using Constants = BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public class ManualPortDetentionViewModel : CustomViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly INetworkInfoManager _networkInfoManager;
        private readonly IPersistentStorageManager _persistentStorageManager;
        private readonly IReadMove _readMove;
        private readonly TaskMoveDetailRepository _taskMoveDetailRepository;
        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;

        /// <summary>
        /// Backing field for DetailGeneral; LoadData reads it, and SendManualPortDetention and the
        /// command replace it with moves read fresh from storage.
        /// </summary>
        private BEMoveDetail _detailGeneral;
        /// <summary>
        /// Created in LoadData; each tick runs RefreshTask.
        /// </summary>
        private Timer TimerRefresh;

        public ManualPortDetentionViewModel(
            INavigator navigator,
            IReadMove readMove,
            IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
            TaskMoveDetailRepository taskMoveDetailRepository,
            IPersistentStorageManager persistentStorageManager,
            INetworkInfoManager networkInfoManager)
        {
            this._navigator = navigator;
            this._readMove = readMove;
            this._taskMoveDetailRepository = taskMoveDetailRepository;
            this._webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            this._networkInfoManager = networkInfoManager;
            this._persistentStorageManager = persistentStorageManager;
        }

        public override void OnPushed()
        {
            // Clears the geofence screen flag before the labels load; no member of this class sets
            // it back.
            GeofenceTallaVio.isValidScreen = false;
            LoadData();
            base.OnPushed();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
        }

        public override void OnPopped()
        {
            base.OnPopped();
        }

        private void LoadData()
        {
            // A new Timer is created on each push with RefreshTask and the argument 1000;
            // CurrentDateTime stays empty until the first tick.
            TimerRefresh = new Timer(new Action(RefreshTask), 1000);

            var title = string.Empty;

            // Only "Origin" and "Destination" are handled. Any other value leaves title empty and
            // the place fields unchanged, so the titles below are formatted with an empty string.
            switch (DetailGeneral.GetMoveOriginDestinationString())
            {
                case "Origin":
                    title = AppResources.origin;
                    OriginDestinyPlace = DetailGeneral.OriginName;
                    OriginDestinyPlacePart = $"{DetailGeneral.OriginCity}, {DetailGeneral.OriginState}";
                    break;

                case "Destination":
                    title = AppResources.destination;
                    OriginDestinyPlace = DetailGeneral.DestinationName;
                    OriginDestinyPlacePart = $"{DetailGeneral.DestinationCity}, {DetailGeneral.DestinationState}";
                    break;
            }

            // The same origin or destination word fills CustomTittle, Tittle and both labels.
            CustomTittle = string.Format(AppResources.lblPortDetentionTitle, title);
            Tittle = string.Format(AppResources.lblUpdatePortDetention, title);
            // Tittle is declared in the base class, so its change notification is raised here
            // explicitly for the binding.
            OnPropertyChanged(nameof(Tittle));

            // Same formatted text as Tittle, only in upper case for the label.
            LblUpdatePlace = string.Format(AppResources.lblUpdatePortDetention, title).ToUpper();
            LblOriginDestinyPlace = string.Format(AppResources.lblToPortDetention, title).ToUpper();
        }

        /// <summary>
        /// Holds the timestamp that SendManualPortDetention sends. It is the time of the last timer
        /// tick, not the moment of the tap, and it stays default(DateTime) if no tick has run yet.
        /// </summary>
        private DateTime newConfirmationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Runs on each timer tick. The display keeps only minutes while newConfirmationDate keeps
        /// the full time, so the seconds sent can differ from what was on screen.
        /// </summary>
        private void RefreshTask()
        {
            newConfirmationDate = DateTime.Now;
            CurrentDateTime = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
        }

        /// <summary>
        /// Runs unawaited from InitiatePDCommand, so its alerts and navigation happen after the
        /// command has returned.
        /// </summary>
        private async void SendManualPortDetention()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                // Reads the ongoing move again so the status flag is written onto the stored copy.
                DetailGeneral = this._readMove.GetOnGoingMove();

                // Only the two arrived states change a flag; in any other state the move is saved
                // unchanged and the request is still sent.
                switch (DetailGeneral.CurrentState())
                {
                    case Constants.Constants.ORIGIN_ARRIVED_STATUS:
                        DetailGeneral.StatusEventOAI_Manual = QueueElementStatus.SENDING;
                        break;

                    case Constants.Constants.DESTINATION_ARRIVED_STATUS:
                        DetailGeneral.StatusEventDAI_Manual = QueueElementStatus.SENDING;
                        break;
                }

                // The move is saved before the network call, so the SENDING status is stored even
                // if the call fails; the failure branches below leave it as it is.
                this._readMove.UpdateMove(DetailGeneral);

                //Populate manual port detention
                var activityDate = newConfirmationDate.ToString("yyyyMMdd");
                // Both parts come from the last tick: a tick at 2:05:09 PM gives ActivityTime
                // "14:05:09", and ActivityDate is eight digits in yyyyMMdd order.
                var activityTime = newConfirmationDate.ToString("HH:mm:ss");

                var objective = new BEArrivalDeparture();
                var updateAI = new UpdatePortDetentionArrivalManualTask();
                // The task's Timezone is read below only after this call has filled the task by
                // ref.
                this._webServiceCallingInfomationProvider.FillTaskDefinition(ref updateAI);
                updateAI.ArrivalDeparture = objective;

                updateAI.ArrivalDeparture.MoveId = DetailGeneral.MoveId;
                updateAI.ArrivalDeparture.ExternalMoveId = DetailGeneral.ExternalMoveId;
                updateAI.ArrivalDeparture.ActivityDate = activityDate;
                updateAI.ArrivalDeparture.ActivityTime = activityTime;
                updateAI.ArrivalDeparture.ActivityTimeZone = updateAI.Timezone;
                // Arrival/departure and origin/destination indicators are derived from the move's
                // current state, not from the title chosen in LoadData.
                updateAI.ArrivalDeparture.ArriveDepartIndicator = DetailGeneral.GetMoveArrivalDepartureIndicator();
                updateAI.ArrivalDeparture.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                updateAI.ArrivalDeparture.CustomerSignerName = string.Empty;
                updateAI.ArrivalDeparture.Signature = 0;
                updateAI.ArrivalDeparture.LateReasonCode = string.Empty;

                updateAI.ActivityCode = "PortDetentionManual";
                updateAI.ExternalMoveId = DetailGeneral.ExternalMoveId;

                // ConfigureAwait(true) resumes on the captured context, where the alerts and
                // navigation below run.
                var response = await TaskManager.Current.TryExecuteOnline(updateAI).ConfigureAwait(true);

                var autologin = false;

                // A session-expiry response calls HandleSessionExpiry, but the result switch still
                // runs afterwards; the autologin flag only keeps the page from being removed.
                if (SessionHelper.SessionExpiryValidator(response))
                {
                    autologin = true;

                    Logger.Current.LogInfo("Autologin from SendManualPortDetention");

                    HandleSessionExpiry();
                }

                switch (response.Result)
                {
                    case Constants.Constants.RESULT_FAIL:
                        await ShowOkAlert(AppResources.error, AppResources.general_error).ConfigureAwait(true);

                        break;

                    // Both of these codes show the server's own ResultMessage rather than a fixed
                    // text.
                    case Constants.Constants.RESULT_TEN_SECONDS:
                    case Constants.Constants.RESULT_MOVE_CANCEL:
                        await ShowOkAlert(AppResources.error, response.ResultMessage).ConfigureAwait(true);
                        break;

                    case Constants.Constants.RESULT_OK:
                    case Constants.Constants.RESULT_QUEUE:
                        // The move is read again after the call instead of reusing the copy loaded
                        // before it.
                        DetailGeneral = _readMove.GetOnGoingMove();
                        switch (DetailGeneral.CurrentState())
                        {
                            case Constants.Constants.ORIGIN_ARRIVED_STATUS:
                                // Secondary geofence data is cleared only for the end the driver
                                // has arrived at, and only when it holds entries.
                                if (DetailGeneral.GeofenceSecondaryDataOriginXY != null && DetailGeneral.GeofenceSecondaryDataOriginXY.Length > 0)
                                {
                                    DetailGeneral.GeofenceSecondaryDataOriginXY = null;
                                }
                                break;
                            case Constants.Constants.DESTINATION_ARRIVED_STATUS:
                                if (DetailGeneral.GeofenceSecondaryDataDestinationXY != null && DetailGeneral.GeofenceSecondaryDataDestinationXY.Length > 0)
                                {
                                    DetailGeneral.GeofenceSecondaryDataDestinationXY = null;
                                }
                                break;
                        }

                        _readMove.UpdateMove(DetailGeneral);

                        // After a session renewal the page stack is left alone, but the completion
                        // callback below still runs.
                        if (!autologin)
                        {
                            this._navigator.RemoveLastPageFromStack();
                        }
                        // The caller must set this callback before a send can succeed.
                        ActionCompletedPortDetentionManual.Invoke();
                        break;

                    default:
                        await ShowOkAlert(AppResources.error, AppResources.error_unrecognized).ConfigureAwait(true);
                        break;
                }
            }
        }

        #region Command

        public ICommand InitiatePDCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // GPS must be on before anything is read or sent; otherwise the command only
                    // shows an alert.
                    if (!this._networkInfoManager.IsGpsEnabled())
                    {
                        await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                        return;
                    }

                    DetailGeneral = this._readMove.GetOnGoingMove();

                    // Stops if the manual status for the end the driver has arrived at already
                    // equals MANUAL_PORT_DETENTION, so that event is not sent again. A status of
                    // SENDING does not block a new send.
                    if ((DetailGeneral.CurrentState() == Constants.Constants.ORIGIN_ARRIVED_STATUS && DetailGeneral.StatusEventOAI_Manual == QueueElementStatus.MANUAL_PORT_DETENTION)
                        || (DetailGeneral.CurrentState() == Constants.Constants.DESTINATION_ARRIVED_STATUS && DetailGeneral.StatusEventDAI_Manual == QueueElementStatus.MANUAL_PORT_DETENTION))
                    {
                        await ShowOkAlert(AppResources.titleInfo, AppResources.port_detention_processed_message);
                        return;
                    }

                    // _appseeService is inherited from the base class.
                    _appseeService.RecordScreenAction("MANUAL_PORT_DETENTION_ACTION");

                    // Not awaited: the command completes while the send and its result handling
                    // continue.
                    SendManualPortDetention();
                });
            }
        }

        #endregion Command

        #region Action

        /// <summary>
        /// Must be set before the page is pushed, because LoadData reads its members in OnPushed.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get
            {
                return this._detailGeneral;
            }
            set
            {
                SetProperty(ref this._detailGeneral, value);
            }
        }

        /// <summary>
        /// Invoked after a successful or queued send, after the move has been saved.
        /// </summary>
        public Action ActionCompletedPortDetentionManual { set; get; }

        #endregion Action

        #region Controls

        private string _currentDateTime;
        /// <summary>
        /// Refreshed on every timer tick in MM/dd/yyyy HH:mm form.
        /// </summary>
        public string CurrentDateTime
        {
            get
            {
                return _currentDateTime;
            }
            set
            {
                SetProperty(ref _currentDateTime, value);
            }
        }

        private string _lblUpdatePlace;
        public string LblUpdatePlace
        {
            get
            {
                return _lblUpdatePlace;
            }
            set
            {
                SetProperty(ref _lblUpdatePlace, value);
            }
        }

        private string _lblOriginDestinyPlace;
        public string LblOriginDestinyPlace
        {
            get
            {
                return _lblOriginDestinyPlace;
            }
            set
            {
                SetProperty(ref _lblOriginDestinyPlace, value);
            }
        }

        private string _originDestinyPlace;
        /// <summary>
        /// The origin or destination name chosen in LoadData; OriginDestinyPlacePart holds "City,
        /// State" for the same end.
        /// </summary>
        public string OriginDestinyPlace
        {
            get
            {
                return _originDestinyPlace;
            }
            set
            {
                SetProperty(ref _originDestinyPlace, value);
            }
        }

        private string _originDestinyPlacePart;
        public string OriginDestinyPlacePart
        {
            get
            {
                return _originDestinyPlacePart;
            }
            set
            {
                SetProperty(ref _originDestinyPlacePart, value);
            }
        }

        private string _customTittle;
        /// <summary>
        /// Formatted from lblPortDetentionTitle with the word for origin or destination, or with an
        /// empty string when neither matched.
        /// </summary>
        public string CustomTittle
        {
            get { return _customTittle; }
            set { SetProperty(ref _customTittle, value); }
        }

        #endregion Controls
    }
}
