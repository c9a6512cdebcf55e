/*
 * Backs a page where the driver reviews a move, adjusts its arrival and departure times, and
 * captures a customer detention signature or records a refusal. When the page is pushed,
 * LoadComponent fills the display properties from DetailGeneral, which must already be set.
 * BindingDwellSummary then derives the arrival, departure and dwell labels, and the edit commands
 * recompute them when the driver picks a new time. SendSignature validates the input, queues the
 * signature image as a document, sends one combined request, and on success writes the times back
 * to the stored move, pops the page and calls ActionSignSubmit. While the page is shown, a timer
 * created on appearing runs ExitPage, which leaves the page when GPS data shows the truck moving.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using PCLStorage;
using Plugin.Permissions.Abstractions;
using Acr.UserDialogs;
using Newtonsoft.Json;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// The view model is stateful across a single push. LoadComponent and BindingDwellSummary seed
    /// the time fields, the edit commands mutate them, and SendSignature reads them back. Changing
    /// the order in which those fields are set changes what gets submitted.
    /// </summary>
    public class DetentionESignatureViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Move store. It reloads the move by id or the ongoing move, builds the dwell-time orders
        /// sent to the server, and persists the updated move after a successful submit.
        /// </summary>
        private readonly IReadMove _readMove;

        /// <summary>
        /// Receives the captured signature as a queued document. It is only used when the customer
        /// actually signs.
        /// </summary>
        private readonly IBeSendDocumentRepository _beSendDocumentRepository;

        /// <summary>
        /// Holds the local detention signature record. After a successful submit it is flagged as
        /// signed and its button is hidden.
        /// </summary>
        private readonly IBeDetentionSignatureRepository _beDetentionSignatureRepository;

        /// <summary>
        /// Writes the signature image bytes to storage and returns the string that becomes the
        /// document path.
        /// </summary>
        private readonly IFolderProvider _folderProvider;

        /// <summary>
        /// Created in OnAppearing and cancelled and cleared in InvalidatePageCloseTimer. A null
        /// value means no timer is active.
        /// </summary>
        private Timer PageCloseTimer;

        /// <summary>
        /// Stops ExitPage from overlapping itself. Because ExitPage awaits a 5-second delay, a
        /// second timer callback could otherwise start a second exit while the first is still
        /// waiting.
        /// </summary>
        private bool isTimerBusy;

        public DetentionESignatureViewModel(IReadMove readMove,
            IBeSendDocumentRepository beSendDocumentRepository,
            IFolderProvider folderProvider,
            IGpsRepository gpsRepository,
            IBeDetentionSignatureRepository beDetentionSignatureRepository,
            IPersistentStorageManager persistentStorageManager
        )
        {
            this._readMove = readMove;
            this._beSendDocumentRepository = beSendDocumentRepository;
            this._folderProvider = folderProvider;

            // These two fields are not declared in this class, so they come from the base view
            // model. The GPS repository is read by ExitPage and the storage manager by
            // LoadComponent and SendSignature.
            _gpsRepository = gpsRepository;
            _persistentStorageManager = persistentStorageManager;
            this._beDetentionSignatureRepository = beDetentionSignatureRepository;
        }

        private BEMoveDetail _detailGeneral;

        /// <summary>
        /// The move shown on the page. It must be non-null before OnPushed, because LoadComponent
        /// dereferences it without a check. SendSignature replaces the instance twice: with the
        /// stored copy before building the request, and with the ongoing move after success.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set
            {
                SetProperty(ref _detailGeneral, value);
            }
        }

        String dateTimeToday;

        /// <summary>
        /// Today's date as MM/dd/yyyy, set once in LoadComponent when the page is pushed.
        /// </summary>
        public String DateToday
        {
            get { return dateTimeToday; }
            set
            {
                SetProperty(ref dateTimeToday, value);
            }
        }

        string disclaimer;
        /// <summary>
        /// Either the built-in detention disclaimer resource or a value read from persistent
        /// storage, depending on the move's detention signature flag (see the end of
        /// LoadComponent).
        /// </summary>
        public string Disclaimer
        {
            get { return disclaimer; }
            set { SetProperty(ref disclaimer, value); }
        }

        private string _signeeName = string.Empty;
        /// <summary>
        /// Required by SendSignature even when the customer refuses, because the name check runs
        /// before the refusal check. LoadComponent resets it to empty on every push.
        /// </summary>
        public string SigneeName
        {
            get { return _signeeName; }
            set
            {
                SetProperty(ref _signeeName, value);
            }
        }

        private BEDetentionSignature _detentionSignatureDetails;
        /// <summary>
        /// Filled only on the success path of SendSignature, from the detention signature
        /// repository, before it is updated and saved.
        /// </summary>
        public BEDetentionSignature DetentionSignatureDetails
        {
            get { return _detentionSignatureDetails; }
            set
            {
                SetProperty(ref _detentionSignatureDetails, value);
            }
        }

        public ICommand OnCancelButton
        {
            get
            {
                return CreateCommand(async () =>
                {
                    await _navigator.PopAsync();
                });
            }
        }

        /// <summary>
        /// After the driver confirms, IsRefuseToSign is set. From then on SendSignature skips the
        /// image checks and the document upload, sends an empty byte array as the signature and
        /// sends the fixed refusal reason. Nothing on this page sets the flag back to false.
        /// </summary>
        public ICommand RefuseSignatureCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (await ShowYesNoAlert(AppResources.warning, AppResources.refuseSignature_warning))
                    {
                        IsRefuseToSign = true;
                        RefusalReason = "Refused to sign";
                    }
                });
            }
        }

        public ICommand AddEmailTapped
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // The popup receives the same move object reference, so it works on the
                    // instance this view model holds. In the signing path, SendSignature replaces
                    // that instance with the stored move before it reads the note and email
                    // fields.
                    await _navigator.PushPopUpAsync<AddEmailPopupViewModel>(vm =>
                    {
                        vm.DetailGeneral = DetailGeneral;
                    });
                });
            }
        }

        public ICommand AddNotesTapped
        {
            get
            {
                return CreateCommand(async () =>
                {
                    await _navigator.PushPopUpAsync<AddNotesPopupViewModel>(vm =>
                    {
                        vm.DetailGeneral = DetailGeneral;
                    });
                });
            }
        }

        #region Page Lifecycle Methods
        /// <summary>
        /// LoadComponent runs on push, not on appearing. The display values are therefore computed
        /// once per push and are not refreshed when the page reappears, for example after a popup
        /// closes.
        /// </summary>
        public override void OnPushed()
        {
            base.OnPushed();
			
			GeofenceTallaVio.isValidScreen = false;
            LoadComponent();
            UserDialogs.Instance.Toast(new ToastConfig(AppResources.toast_msg_scroll_down).SetDuration(TimeSpan.FromSeconds(3)));
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // A new timer with ExitPage as its callback is made each time the page appears.
            // OnDisappearing cancels and clears it, so no exit check runs after the page is
            // hidden.
            PageCloseTimer = new Timer(ExitPage, 10000);
        }

        public override void OnDisappearing()
        {
            // The timer is cancelled first so a pending ExitPage cannot pop the page after it has
            // already gone. The depart picker state is reset so it starts hidden on return.
            InvalidatePageCloseTimer();
            IsEditDepartPickerVisible = false;
            IsDwellDepartEditButtonVisible = false;
            base.OnDisappearing();
        }

        
        private void InvalidatePageCloseTimer()
        {
            if (PageCloseTimer != null)
            {
                PageCloseTimer.Cancel();
                PageCloseTimer = null;
            }
        }

        /// <summary>
        /// Timer callback that leaves the page once the truck moves. With no GPS record it does
        /// nothing. If GpsHelper reports movement, it shows a toast, waits 5 seconds, pops the page
        /// on the main thread and cancels the timer. The busy flag is cleared on every exit path,
        /// so a later callback can run again.
        /// </summary>
        private async void ExitPage()
        {
            if (isTimerBusy)
            {
                return;
            }

            isTimerBusy = true;

            BEGps beGps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);

            if (beGps == null)
            {
                isTimerBusy = false;
                return;
            }

            if (GpsHelper.IsTruckMovingWithSpeed(beGps.SpeedGps, beGps.TimeStamp))
            {
                _logger.LogInfo(string.Format("Tractor movement detected. Exiting from {0}", this));

                ShowTractorMovementToast();

                await Task.Delay(TimeSpan.FromSeconds(5));

                // Navigation must happen on the UI thread, and the timer callback may not be on
                // it. That is why the pop is posted with BeginInvokeOnMainThread instead of being
                // awaited here.
                Device.BeginInvokeOnMainThread(async () => await _navigator.PopAsync());

                InvalidatePageCloseTimer();
            }

            isTimerBusy = false;
        }
        #endregion

        /// <summary>
        /// Fills the display-only properties from DetailGeneral and sets up the dwell summary
        /// through BindingDwellSummary. It expects DetailGeneral to be non-null, and for the dwell
        /// part, its arrival times to be in one of the formats listed there.
        /// </summary>
        private void LoadComponent()
        {
            DateToday = DateTime.Now.ToString("MM/dd/yyyy");
            SigneeName = string.Empty;

            if (!String.IsNullOrEmpty(DetailGeneral.DestinationAppointmentBegin))
            {
                // The begin time is followed by a dash and a line break. When only the end is
                // present, it is appended to whatever AppointmentDates already holds; on a fresh
                // view model that is null, so the result is just the end time.
                AppointmentDates = DetailGeneral.DestinationAppointmentBegin + " - \n";
            }
            if (!String.IsNullOrEmpty(DetailGeneral.DestinationAppointmentEnd))
            {
                AppointmentDates += DetailGeneral.DestinationAppointmentEnd;
            }

            if (DetailGeneral.HazardousMaterial == true)
            {
                HazardousMaterial = AppResources.lblHazardousYes;
            }
            else
            {
                HazardousMaterial = "No";
            }

            // UpdateTimeArrDep returns at least four strings in the fixed order: origin arrival,
            // origin departure, destination arrival, destination departure.
            var timing = MoveHelper.UpdateTimeArrDep(DetailGeneral);
            TimeArrivalOrig = timing[0];
            TimeDepartureOrig = timing[1];
            TimeArrivalDest = timing[2];
            TimeDepartureDest = timing[3];
            BindingDwellSummary();

            ChassisNumber = DetailGeneral.GetChassisNumber();
            HasTemperature = false;
            // Only the four listed container types turn HasTemperature on. Temperature is built
            // from the value, a degree sign and the unit, so "-10" and "C" give "-10 °C". If
            // either part is missing, Temperature is empty.
            if (!String.IsNullOrEmpty(DetailGeneral.Container_Type))
            {
                if (DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DH) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DR) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_HR) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_RE))
                {
                    HasTemperature = true;
                    if (!String.IsNullOrEmpty(DetailGeneral.Container_Temp) && !String.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
                    {
                        Temperature = DetailGeneral.Container_Temp + " °" + DetailGeneral.Container_Temp_Unit;
                    }
                    else
                    {
                        Temperature = "";
                    }
                }
            }
            HasEmptyContainer = DetailGeneral.CheckPoolEvent();
            // The empty container name is written onto the move object itself, not onto a view
            // model property. It is cleared to an empty string when there is no pool event.
            DetailGeneral.EmptyContainerName = (HasEmptyContainer == true) ? DetailGeneral.GetEmptyContainerNumber() : string.Empty;

            // The program code is followed by a space before the type. If only the type exists it
            // stands alone; if only the program exists, a trailing space remains.
            String strReq = string.Empty;
            if (!String.IsNullOrEmpty(DetailGeneral.EquipmentProgramRequested))
            {
                strReq = DetailGeneral.EquipmentProgramRequested + " ";
            }
            if (!String.IsNullOrEmpty(DetailGeneral.EquipmentTypeRequested))
            {
                strReq += DetailGeneral.EquipmentTypeRequested;
            }
            EquipmentRequested = strReq;

            // EnableParkingLoc and IsWeightVisible are ints holding 1 or 0 rather than bools.
            // Bindings that read them must treat 1 as shown and 0 as hidden.
            if (!String.IsNullOrEmpty(DetailGeneral.ParkingLocation))
            {
                EnableParkingLoc = 1;
            }
            else
            {
                EnableParkingLoc = 0;
            }

            if (DetailGeneral.Weight > 0)
            {
                IsWeightVisible = 1;
            }
            else
            {
                IsWeightVisible = 0;
            }

            // For load type "C" the chassis type and size are shown; otherwise the container type
            // and size are shown. Empty source values leave the previous EquipmentType and
            // EquipmentSize unchanged.
            if (DetailGeneral.LoadType == "C")
            {
                if (!String.IsNullOrEmpty(DetailGeneral.Chassis_Type))
                {
                    EquipmentType = DetailGeneral.Chassis_Type;
                }
                if (!String.IsNullOrEmpty(DetailGeneral.Chassis_Size))
                {
                    EquipmentSize = DetailGeneral.Chassis_Size;
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(DetailGeneral.Container_Type))
                {
                    EquipmentType = DetailGeneral.Container_Type;
                }
                if (!String.IsNullOrEmpty(DetailGeneral.Container_Size))
                {
                    EquipmentSize = DetailGeneral.Container_Size;
                }
            }

            //Get driver notes
            String[] arrNote = DetailGeneral.FlagCodeNotes;
            // Keeps each note that contains either note marker. Only the text after its first '-'
            // is kept; a note "A-B" keeps "B", and a note with no '-' is kept whole because
            // IndexOf returns -1. Each kept note is preceded by a newline, so PickupNote starts
            // with one.
            if (arrNote != null && arrNote.Length != 0)
            {
                String strPickupNote = string.Empty;
                foreach (String note in arrNote)
                {
                    if (note.Contains(ViewConstants.DRIVER_NOTE) || note.Contains(ViewConstants.NOTE))
                    {
                        strPickupNote = strPickupNote + System.Environment.NewLine + note.Substring(note.IndexOf('-') + 1);
                    }
                }
                PickupNote = strPickupNote;
            }

            // Parts are joined with ", " even when missing, so a null city gives a value that
            // starts with ", ".
            OriginInfo = DetailGeneral.OriginCity + ", " +
                         DetailGeneral.OriginState + ", " +
                         DetailGeneral.OriginZipCode;

            DestinationInfo = DetailGeneral.DestinationCity + ", " +
                              DetailGeneral.DestinationState + ", " +
                              DetailGeneral.DestinationZipCode;

            // A move flagged for a detention e-signature gets the disclaimer resource. Any other
            // move gets the disclaimer saved in persistent storage under the DISCLAIMER key.
            if (DetailGeneral.IsDetentioneSignatureVisible)
            {
                Disclaimer = AppResources.detention_esignature_disclaimer;
            }
            else
            {
                Disclaimer = _persistentStorageManager.ReadValue<string>(ViewConstants.DISCLAIMER);
            }
            IsDetentionESignatureVisible = DetailGeneral.IsDetentioneSignatureVisible;
        }

        public ICommand btnEditArrive
        {
            get
            {
                return CreateCommand(async () =>
                {
                    IsEditArrivalPickerVisible = true;
                    IsDwellArrivalEditButtonVisible = true;
                });
            }
        }
        /// <summary>
        /// Keeps the date of the current arrival and replaces only its time with the picked value.
        /// For example, an arrival at 08:15 plus a pick of 09:30 becomes 09:30 on the same day; the
        /// date itself cannot be changed here. The dwell is then recomputed against the current
        /// departure.
        /// </summary>
        public ICommand ArriveTimeSelectedCommand
        {
            get
            {
                return CreateCommand(async () =>
                {                    
                    // _triggerTime is assigned directly, so TriggerTime raises no change
                    // notification. The value is only used as a temporary holder.
                    _triggerTime = ArrivalTimeInHours.Date + ArrivalSelectedTime;
                    ArrivalTimeInHours = _triggerTime;
                    CalculateDepartTimeAndDwellTime(_triggerTime, OriginalDepartTime);
                    IsEditArrivalPickerVisible = false;
                    IsDwellArrivalEditButtonVisible = false;
                });
            }
        }
        public ICommand ArriveTimeFocusCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                });
            }
        }
        public ICommand btnEditDepart
        {
            get
            {
                return CreateCommand(async () =>
                {
                    IsEditDepartPickerVisible = true;
                    IsDwellDepartEditButtonVisible = true;
                });
            }
        }
        /// <summary>
        /// Mirrors the arrival edit: keeps the departure date, replaces its time with the picked
        /// one, then recomputes the dwell against the current arrival.
        /// </summary>
        public ICommand DepartTimeSelectedCommand
        {
            get
            {
                return CreateCommand(async () =>
                {                    
                    _triggerTime = OriginalDepartTime.Date + DepartSelectedTime;
                    OriginalDepartTime = _triggerTime;
                    CalculateDepartTimeAndDwellTime(ArrivalTimeInHours, _triggerTime);
                    IsEditDepartPickerVisible = false;
                    IsDwellDepartEditButtonVisible = false;
                });
            }

        }

        public ICommand DepartTimeFocusCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                });
            }
        }

        //Function to make the camel case on text
        private static string CamelCase(string s)
        {
            // Removes underscores, then lowercases all but the first letter of each run of two or
            // more capitals. For example, "ARRIVE" matches as "A", "RRIVE" and end-of-string and
            // becomes "Arrive", while "MY_TEXT" becomes "MYTEXT" and then "Mytext". Input that is
            // empty after removing underscores returns the literal "Null".
            string str = s.Replace("_", "");
            if (str.Length == 0)
                return "Null";
            str = System.Text.RegularExpressions.Regex.Replace(str,
                "([A-Z])([A-Z]+)($|[A-Z])",
                m => m.Groups[1].Value + m.Groups[2].Value.ToLower() + m.Groups[3].Value);
            return char.ToUpper(str[0]) + str.Substring(1);
        }

        /// <summary>
        /// Sets the arrival and departure DateTimes and labels, then calls
        /// CalculateDepartTimeAndDwellTime. The arrival comes from the move's stored arrival for
        /// the current state. The departure is always the current time, truncated to whole minutes.
        /// </summary>
        public void BindingDwellSummary()
        {
            // A stored arrival string must match one of these formats exactly under the invariant
            // culture, or it is treated as unparsed.
            String[] formats = { "MM/dd/yyyy HH:mm", "MM/dd/yyyy HH:mm:ss", "MMM dd, yyyy", "MMM dd, yyyy · HH:mm", "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy HH:mm" };

            DwellArrive = CamelCase(AppResources.event_arrive);
            DwellDepart = CamelCase(AppResources.event_depart);

            // Only the two arrive states fill the arrival fields, and only when the stored arrival
            // string is not empty. Other states leave the arrival fields as they were.
            if (DetailGeneral.CurrentState() == MoveState.ArriveOrigin)
            {
                if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalOrig))
                {
                    DateTime dt;
                    // A failed TryParseExact sets dt to DateTime.MinValue, so the MinValue check
                    // below is how a parse failure is detected.
                    DateTime.TryParseExact(DetailGeneral.TimeArrivalOrig, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt);
                    if (dt != DateTime.MinValue)
                    {
                        String time = dt.TimeOfDay.ToString();
                        ArrivalTimeInHours = dt;
                        // ArrivalTimeInHoursRequest keeps the arrival as loaded. SendSignature
                        // compares its time of day with ArrivalSelectedTime to decide whether the
                        // arrival was edited and needs to be sent.
                        ArrivalTimeInHoursRequest = dt;

                        //TO CHECK DAY LIGHT ON ARRIVE ORIGIN
                        var DaylightName = TimeZoneInfo.Local.IsDaylightSavingTime(dt)
                            ? TimeZoneInfo.Local.DaylightName
                            : TimeZoneInfo.Local.StandardName;
                        // A time of day below one day formats as "HH:mm:ss", so 08:15:00 becomes
                        // "08:15 AM" plus the local zone name. The AM/PM text follows the current
                        // culture. CalculateDepartTimeAndDwellTime rewrites TimeArrival at the end
                        // of this method.
                        TimeArrival = String.Format("{0} {1}", DateTime.ParseExact(time, "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture), DaylightName);
                        ArrivalSelectedTime = dt.TimeOfDay;
                    }
                    else
                    {
                        DateTime localTime;
                        // Fallback when the stored arrival does not parse: the current time is
                        // formatted to the minute and parsed back, so 14:37:52 becomes 14:37:00.
                        // TimeArrival is left empty.
                        DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out localTime);
                        ArrivalTimeInHours = localTime;
                        ArrivalTimeInHoursRequest = localTime;
                        TimeArrival = string.Empty;
                        ArrivalSelectedTime = localTime.TimeOfDay;
                    }
                }
            }
            else if (DetailGeneral.CurrentState() == MoveState.ArriveDestination)
            {
                if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalDest))
                {
                    DateTime dt;
                    DateTime.TryParseExact(DetailGeneral.TimeArrivalDest, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt);
                    if (dt != DateTime.MinValue)
                    {
                        String time = dt.TimeOfDay.ToString();
                        ArrivalTimeInHours = dt;
                        ArrivalTimeInHoursRequest = dt;

                        //TO CHECK DAY LIGHT ON ARRIVE DESTINATION
                        var DaylightName = TimeZoneInfo.Local.IsDaylightSavingTime(dt)
                            ? TimeZoneInfo.Local.DaylightName
                            : TimeZoneInfo.Local.StandardName;
                        TimeArrival = String.Format("{0} {1}", DateTime.ParseExact(time, "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture), DaylightName);
                        ArrivalSelectedTime = dt.TimeOfDay;
                    }
                    else
                    {
                        DateTime localTime;
                        DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out localTime);
                        ArrivalTimeInHours = localTime;
                        ArrivalTimeInHoursRequest = localTime;
                        TimeArrival = string.Empty;
                        ArrivalSelectedTime = localTime.TimeOfDay;
                    }
                }
            }

            DateTime timeZoneToday;
            // The current time is truncated to whole minutes in the same way; for example,
            // 14:37:52 gives a departure of 14:37 and the label "02:37 PM" plus the zone name.
            DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out timeZoneToday);
            if (timeZoneToday != DateTime.MinValue)
            {
                OriginalDepartTime = timeZoneToday;
                //TO CHECK DAY LIGHT ON DEPART
                var DaylightName = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now)
                           ? TimeZoneInfo.Local.DaylightName
                           : TimeZoneInfo.Local.StandardName;
                DepartTime = String.Format("{0} {1}", DateTime.ParseExact(timeZoneToday.TimeOfDay.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture), DaylightName);
                DepartSelectedTime = timeZoneToday.TimeOfDay;
            }
            else
            {
                DateTime depart;
                DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out depart);
                OriginalDepartTime = depart;
                DepartTime = string.Empty;
                DepartSelectedTime = depart.TimeOfDay;
            }

            // Runs only after both ends are set, so the dwell uses this pass's arrival and the
            // truncated current time.
            CalculateDepartTimeAndDwellTime(ArrivalTimeInHours, OriginalDepartTime);

        }

        /// <summary>
        /// The labels are rebuilt from ArrivalSelectedTime and DepartSelectedTime, not from the
        /// parameters. Those spans must each be under one day with no fractional seconds for the
        /// "HH:mm:ss" parse to succeed. The zone name reflects whether daylight saving applies now,
        /// not on the given dates.
        /// </summary>
        public void CalculateDepartTimeAndDwellTime(DateTime arrivalTime, DateTime departTime)
        {
            var DaylightName = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now)
                           ? TimeZoneInfo.Local.DaylightName
                           : TimeZoneInfo.Local.StandardName;

            TimeArrival = String.Format("{0} {1}", DateTime.ParseExact(ArrivalSelectedTime.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture), DaylightName);
            DepartTime = String.Format("{0} {1}", DateTime.ParseExact(DepartSelectedTime.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture), DaylightName);

            // Each part is taken from the difference as a two-digit field, and zero parts are
            // skipped. For example, an arrival at 08:15 and a departure at 10:45 on the same day
            // give 0 days, 2 hours and 30 minutes, so the text is "02" with the hours suffix and a
            // space, then "30" with the minutes suffix. A departure earlier than the arrival gives
            // a negative span, and these formats show its parts without a sign.
            TimeSpan timeDiff = departTime - arrivalTime;
            String dwellTime = string.Empty;
            String dateDiff = timeDiff.ToString(@"dd");
            String hourDiff = timeDiff.ToString(@"hh");
            String minuteDiff = timeDiff.ToString(@"mm");

            if (dateDiff.Equals("00"))
            {
                dwellTime = string.Empty;
            }
            else
            {
                dwellTime += string.Format("{0}{1} ", dateDiff, AppResources.dwellDay);
            }

            if (!hourDiff.Equals("00"))
            {
                dwellTime += string.Format("{0}{1} ", hourDiff, AppResources.dwellHours);
            }

            if (!minuteDiff.Equals("00"))
            {
                dwellTime += string.Format("{0}{1}", minuteDiff, AppResources.dwellMinutes);
            }

            DwellTime = dwellTime;
        }


        /// <summary>
        /// Invoked after a successful submit, once the page has been popped. It must be assigned
        /// before SendSignature reaches that point; invoking an unassigned delegate throws.
        /// </summary>
        public Action ActionSignSubmit { get; set; }
        #region Properties

        /// <summary>
        /// Submits the detention signature together with the dwell arrival and departure times.
        /// Input checks run first and return before anything is sent. The loading indicator is
        /// disposed in the finally block, so every return inside the try, including the image size
        /// check, still removes it.
        /// </summary>
        public async Task SendSignature(Stream imageStream)
        {
            byte[] bytImage = new byte[0];

            if (string.IsNullOrEmpty(SigneeName))
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_name_required);
                return;
            }

            // A missing image is accepted only when the customer has refused to sign.
            if (!IsRefuseToSign && imageStream == null)
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_sign_required);
                return;
            }


            var isLoadingDisposable = StartLoading(AppResources.lblSendSignature);

            try
            {
                if (!IsRefuseToSign)
                {
                    bytImage = await SendDocumentViewModel.GetBytesFromStreamAsync(imageStream);

                    // Images of 1000 bytes or fewer are rejected as not a real signature, and
                    // nothing is stored or sent.
                    if (bytImage?.Length <= 1000)
                    {
                        await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_valid_sign_required);
                        return;
                    }

                    // The move is reloaded from the store by its external id before its fields
                    // feed the document and the request. Changes made to the in-memory object that
                    // were not persisted are therefore not used.
                    DetailGeneral = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);

                    // The returned string is stored as the document path. The image is queued
                    // through the send-document repository rather than attached directly to the
                    // request.
                    string signature = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "CAPTUREDSIGNATURE ", bytImage);

                    BeSendDocument documentSignature = new BeSendDocument
                    {
                        TypeSelector = SendDocumentTypeSelector.Move,
                        Id = DetailGeneral.ExternalMoveId,
                        MoveDocuments = new MoveDocuments()
                        {
                            Name = "Signature Capture",
                            IsAdditional = false,
                            DocType = "Signature Capture"
                        }
                    };

                    documentSignature.MoveDocuments.Paths.Add(signature);
                    _beSendDocumentRepository.Add(documentSignature, true);
                }

                // The request carries three parts under one activity code. The arrival part is
                // optional, the departure part is always sent, and the signature part is always
                // sent.
                var departArriveRequest = new BEOrder();
                var request = new CombinedDateDetentionUpdate();
                // Must run before Timezone is read below, because both the arrival and departure
                // activity time zones copy request.Timezone.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref request);
                request.ActivityCode = "CreateDwellSummaryConsolidated";
                request.ExternalMoveId = DetailGeneral.ExternalMoveId;

                //Check here if Hours is not updated
                if (ArrivalTimeInHoursRequest.TimeOfDay == ArrivalSelectedTime)
                {
                    // Only the time of day is compared. For example, if the arrival was loaded as
                    // 08:15 and the picker still holds 08:15, no arrival update is sent; picking
                    // 09:30 makes them differ, and the arrival part is built from
                    // ArrivalTimeInHours.
                    request.ArriveUpdateDto = null;
                }
                else
                {
                    var timeArr = ArrivalTimeInHours.ToString("yyyyMMdd");
                    var timeArrhrs = ArrivalTimeInHours.ToString("HH:mm:ss");
                    request.ArriveUpdateDto = departArriveRequest;
                    // GetDwellTimeBEOrder builds the order from the move and the formatted time.
                    // The fields set after it then override what it filled: dates as yyyyMMdd,
                    // times as HH:mm:ss, indicator "A", an empty signer name, a zero signature and
                    // empty late reasons.
                    request.ArriveUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                    request.ArriveUpdateDto.MoveId = DetailGeneral.MoveId;
                    request.ArriveUpdateDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                    request.ArriveUpdateDto.ActivityDate = timeArr;
                    request.ArriveUpdateDto.ActivityTime = timeArrhrs;
                    request.ArriveUpdateDto.ActivityTimeZone = request.Timezone;
                    request.ArriveUpdateDto.ArriveDepartIndicator = "A";
                    request.ArriveUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                    request.ArriveUpdateDto.CustomerSignerName = string.Empty;
                    request.ArriveUpdateDto.Signature = 0;
                    request.ArriveUpdateDto.LateReasonCode = string.Empty;
                    request.ArriveUpdateDto.LateReasonDescription = string.Empty;
                }
                request.DepartUpdateDto = departArriveRequest;


                var timeDep = OriginalDepartTime.ToString("yyyyMMdd");
                var timeCDepHr = OriginalDepartTime.ToString("HH:mm:ss");

                request.DepartUpdateDto = departArriveRequest;
                // The departure part is built the same way from OriginalDepartTime with indicator
                // "D". It is sent on every submit, edited or not.
                request.DepartUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, OriginalDepartTime.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                request.DepartUpdateDto.MoveId = DetailGeneral.MoveId;
                request.DepartUpdateDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                request.DepartUpdateDto.ActivityDate = timeDep;
                request.DepartUpdateDto.ActivityTime = timeCDepHr;
                request.DepartUpdateDto.ActivityTimeZone = request.Timezone;
                request.DepartUpdateDto.ArriveDepartIndicator = "D";
                request.DepartUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                request.DepartUpdateDto.CustomerSignerName = string.Empty;
                request.DepartUpdateDto.Signature = 0;
                request.DepartUpdateDto.LateReasonCode = string.Empty;
                request.DepartUpdateDto.LateReasonDescription = string.Empty;
                request.DetentionSignatureDto = new CustomerDetentionESignatureRequest();
                // When the customer refused, this stays the empty array created at the start of
                // the method.
                request.DetentionSignatureDto.ESignature = bytImage;
                request.DetentionSignatureDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                request.DetentionSignatureDto.CustomerNotes = string.IsNullOrEmpty(DetailGeneral.CustomerSignatureNote) ? string.Empty: DetailGeneral.CustomerSignatureNote;
                request.DetentionSignatureDto.FacilityCode = DetailGeneral.DestinationId;
                request.DetentionSignatureDto.SendEmail = DetailGeneral.SendCustomerPODCopy;
                request.DetentionSignatureDto.SigneeFullName = SigneeName;
                request.DetentionSignatureDto.CustomerCode = DetailGeneral.BillToCustomerId;
                request.DetentionSignatureDto.EquipmentScacCode = DetailGeneral.EquipmentProgramRequested;
                request.DetentionSignatureDto.EquipmentNo = DetailGeneral.ContainerNumber;
                // The prefix and the number are concatenated with nothing between them; a null
                // part contributes nothing.
                request.DetentionSignatureDto.ChassisNo = string.Format("{0}{1}", DetailGeneral.ChassisPrefix, DetailGeneral.ChassisNumber);
                // These two times keep seconds and use the invariant culture, unlike the yyyyMMdd
                // and HH:mm:ss split used in the arrival and departure parts.
                request.DetentionSignatureDto.ArriveTime = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                request.DetentionSignatureDto.DepartTime = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm:ss",CultureInfo.InvariantCulture);
                request.DetentionSignatureDto.RefusedToSign = IsRefuseToSign;
                request.DetentionSignatureDto.RefusalReason = string.IsNullOrEmpty(RefusalReason) ? string.Empty: RefusalReason;

                // The request is logged as JSON without the detention signature part, which holds
                // the signee name and the signature image.
                String serializedContent = JsonConvert.SerializeObject(new { request.ActivityCode, request.ExternalMoveId, request.ArriveUpdateDto, request.DepartUpdateDto });
                Logger.Current.LogInfo(serializedContent);

                // The call runs synchronously against the server. Its Result selects the outcome
                // below, and ResultMessage carries the server's text.
                var responseResult = await TaskManager.Current.TryExecuteOnline<BEResult>(request);

                // An expired session hands off to the base session handling and returns before the
                // result is examined, so the stored move and signature record are not changed.
                if (SessionHelper.SessionExpiryValidator(responseResult))
                {
                    Logger.Current.LogInfo("Autologin from SendSignature");
                    HandleSessionExpiry(true);
                    return;
                }

                switch (responseResult.Result)
                {
                    // A refusal shows the server message and keeps the page open. Success, and
                    // a task queued for later (SystemFailure), take the success path and mark the
                    // detention as signed locally.
                    case TaskResultType.Failure:
                    case TaskResultType.Invalid:
                    case TaskResultType.BusinessFailure:
                        await ShowOkAlert(AppResources.error, responseResult.ResultMessage);
                        break;
                    case TaskResultType.Success:
                    case TaskResultType.SystemFailure:
                        _logger.LogInfo(string.Format("CreateDwellSummaryConsolidated :: {0} :: {1} :: {2}", DetailGeneral.GetMoveOriginDestinationIndicator() + DetailGeneral.GetMoveArrivalDepartureIndicator(), responseResult.Result, responseResult.ResultMessage));
                        #region Success case
                        // The move is reloaded as the ongoing move, so the state switch below
                        // works on that instance and its current state.
                        DetailGeneral = _readMove.GetOnGoingMove();
                        // The departure time is saved in persistent storage under
                        // "ShareSaveDateHour" before the move itself is updated.
                        _persistentStorageManager.AddValue<DateTime>("ShareSaveDateHour", OriginalDepartTime);
                        DetentionSignatureDetails = _beDetentionSignatureRepository.GetDetentionSignatureObject();
                        // If no detention signature record exists, this step is skipped and the
                        // move is still updated.
                        if(DetentionSignatureDetails != null)
                        {
                            DetentionSignatureDetails.IsDetentionSigned = true;
                            DetentionSignatureDetails.IsDetentionButtonVisible = false;
                            DetentionSignatureDetails.MoveId = DetailGeneral.ExternalMoveId;
                            _beDetentionSignatureRepository.Update(DetentionSignatureDetails, true);
                        }                        
                        // An empty origin geofence array is turned into null before the move is
                        // saved.
                        if (DetailGeneral.GeofenceDataOriginXY != null && DetailGeneral.GeofenceDataOriginXY.Length == 0)
                        {
                            DetailGeneral.GeofenceDataOriginXY = null;
                        }

                        // Arrival times are written back only when an arrival update was sent, so
                        // an unchanged arrival keeps its stored value. Departure times are always
                        // written. Only the destination case also saves the external move id under
                        // "LAST FINISHED MANUAL MOVEID". Other states write nothing here, but the
                        // move is still saved.
                        switch (DetailGeneral.CurrentState())
                        {
                            case MoveState.ArriveOrigin:
                                if (request.ArriveUpdateDto != null)
                                {
                                    DetailGeneral.TimeArrivalOrig = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm",CultureInfo.InvariantCulture);
                                    DetailGeneral.OriginArrivalDateCopy = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                                }
                                DetailGeneral.OriginDepartureDateCopy = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                DetailGeneral.TimeDepartureOrig = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                DetailGeneral.DepartureOrigConfirmed = true;
                                DetailGeneral.DepartureOrigType = 1;
                                DetailGeneral.OriginDepartTimeRequested = false;
                                DetailGeneral.IsDetentioneSignatureVisible = false;
                                DetailGeneral.IsDetentioneSignatureCaptured = true;
                                break;
                            case MoveState.ArriveDestination:
                                if (request.ArriveUpdateDto != null)
                                {
                                    DetailGeneral.TimeArrivalDest = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                                    DetailGeneral.DestinationArrivalDateCopy = ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                                }                                
                                DetailGeneral.DestinationDepartureDateCopy = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                DetailGeneral.TimeDepartureDest = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                DetailGeneral.DepartureDestConfirmed = true;
                                DetailGeneral.DepartureDestType = 1;
                                DetailGeneral.DestinationEndTimeRequested = false;
                                DetailGeneral.IsDetentioneSignatureVisible = false;
                                DetailGeneral.IsDetentioneSignatureCaptured = true;
                                _persistentStorageManager.AddValue("LAST FINISHED MANUAL MOVEID", DetailGeneral.ExternalMoveId);
                                break;
                        }
                        #endregion

                        // Order matters here: the move is persisted first, then the page is
                        // popped, then the caller's callback runs.
                        _readMove.UpdateMove(DetailGeneral);

                        await _navigator.PopAsync();

                        ActionSignSubmit();

                        break;
                    default:
                        #region Failed case  
                        // Any result value not listed above shows a generic unrecognized-error
                        // alert and leaves the page open.
                        await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);

                        #endregion
                        break;
                }
            }
            finally
            {
                if (isLoadingDisposable != null)
                {
                    isLoadingDisposable.Dispose();
                }
            }
        }

        private string _appointmentDates;
        public string AppointmentDates
        {
            get { return _appointmentDates; }
            set { SetProperty(ref _appointmentDates, value); }
        }

        private string _hazardousMaterial;
        public string HazardousMaterial
        {
            get { return _hazardousMaterial; }
            set { SetProperty(ref _hazardousMaterial, value); }
        }

        private string _timeArrivalOrig;
        public string TimeArrivalOrig
        {
            get { return _timeArrivalOrig; }
            set { SetProperty(ref _timeArrivalOrig, value); }
        }

        private string _timeDepartureOrig;
        public string TimeDepartureOrig
        {
            get { return _timeDepartureOrig; }
            set { SetProperty(ref _timeDepartureOrig, value); }
        }

        private string _timeArrivalDest;
        public string TimeArrivalDest
        {
            get { return _timeArrivalDest; }
            set { SetProperty(ref _timeArrivalDest, value); }
        }

        private string _timeDepartureDest;
        public string TimeDepartureDest
        {
            get { return _timeDepartureDest; }
            set { SetProperty(ref _timeDepartureDest, value); }
        }

        private string _chassisNumber;
        public string ChassisNumber
        {
            get { return _chassisNumber; }
            set { SetProperty(ref _chassisNumber, value); }
        }

        private string _temperature;
        public string Temperature
        {
            get { return _temperature; }
            set { SetProperty(ref _temperature, value); }
        }

        private string _originInfo;
        public string OriginInfo
        {
            get { return _originInfo; }
            set { SetProperty(ref _originInfo, value); }
        }

        private string _destinationInfo;
        public string DestinationInfo
        {
            get { return _destinationInfo; }
            set { SetProperty(ref _destinationInfo, value); }
        }

        private bool _hasTemperature;
        public bool HasTemperature
        {
            get { return _hasTemperature; }
            set { SetProperty(ref _hasTemperature, value); }
        }

        private bool _hasEmptyContainer;
        public bool HasEmptyContainer
        {
            get { return _hasEmptyContainer; }
            set { SetProperty(ref _hasEmptyContainer, value); }
        }

        private string _equipmentRequested;
        public string EquipmentRequested
        {
            get { return _equipmentRequested; }
            set { SetProperty(ref _equipmentRequested, value); }
        }

        private int _enableParkingLoc;
        public int EnableParkingLoc
        {
            get { return _enableParkingLoc; }
            set { SetProperty(ref _enableParkingLoc, value); }
        }

        private int _isWeightVisible;
        public int IsWeightVisible
        {
            get { return _isWeightVisible; }
            set { SetProperty(ref _isWeightVisible, value); }
        }

        private string _equipmentType;
        public string EquipmentType
        {
            get { return _equipmentType; }
            set { SetProperty(ref _equipmentType, value); }
        }

        private string _equipmentSize;
        public string EquipmentSize
        {
            get { return _equipmentSize; }
            set { SetProperty(ref _equipmentSize, value); }
        }

        private string _pickupNote;
        public string PickupNote
        {
            get { return _pickupNote; }
            set { SetProperty(ref _pickupNote, value); }
        }
        private bool isDetentionESignatureVisible;

        public bool IsDetentionESignatureVisible
        {
            get { return isDetentionESignatureVisible; }
            set { SetProperty(ref isDetentionESignatureVisible, value); }
        }

        private string _timeArrival;
        public string TimeArrival
        {
            get { return _timeArrival; }
            set { SetProperty(ref _timeArrival, value); }
        }

        private string _timeDestinationArrival;
        public string TimeDestinationArrival
        {
            get { return _timeDestinationArrival; }
            set { SetProperty(ref _timeDestinationArrival, value); }
        }

        private string _departTime;
        public string DepartTime
        {
            get { return _departTime; }
            set { SetProperty(ref _departTime, value); }
        }

        private string _dwellTime;
        public string DwellTime
        {
            get { return _dwellTime; }
            set { SetProperty(ref _dwellTime, value); }
        }

        /// <summary>
        /// The arrival DateTime shown and edited on the page. Its date comes from the stored
        /// arrival or from the current time, and the arrival edit replaces only its time of day.
        /// </summary>
        private DateTime _arrivalTimeInHours;
        public DateTime ArrivalTimeInHours
        {
            get { return _arrivalTimeInHours; }
            set { SetProperty(ref _arrivalTimeInHours, value); }
        }

        /// <summary>
        /// The arrival as first loaded by BindingDwellSummary. It is not changed by the edit
        /// commands.
        /// </summary>
        private DateTime _arrivalTimeInHoursRequest;
        public DateTime ArrivalTimeInHoursRequest
        {
            get { return _arrivalTimeInHoursRequest; }
            set { SetProperty(ref _arrivalTimeInHoursRequest, value); }
        }


        private DateTime _departureTimeInHours;
        public DateTime DepartureTimeInHours
        {
            get { return _departureTimeInHours; }
            set { SetProperty(ref _departureTimeInHours, value); }
        }

        private DateTime _departureTimeInHoursRequest;
        public DateTime DepartureTimeInHoursRequest
        {
            get { return _departureTimeInHoursRequest; }
            set { SetProperty(ref _departureTimeInHoursRequest, value); }
        }


        
        private bool isEditDepartPickerVisible;

        public bool IsEditDepartPickerVisible
        {
            get { return isEditDepartPickerVisible; }
            set { SetProperty(ref isEditDepartPickerVisible, value); }
        }

        private bool isEditArrivalPickerVisible;

        public bool IsEditArrivalPickerVisible
        {
            get { return isEditArrivalPickerVisible; }
            set { SetProperty(ref isEditArrivalPickerVisible, value); }
        }



        /// <summary>
        /// Time of day bound to the arrival picker. It is compared with the loaded arrival at
        /// submit and used for the TimeArrival label.
        /// </summary>
        private TimeSpan _arrivalSelectedTime;
        public TimeSpan ArrivalSelectedTime
        {
            get { return _arrivalSelectedTime; }
            set { SetProperty(ref _arrivalSelectedTime, value); }
        }



        /// <summary>
        /// Time of day bound to the departure picker. It is used for the DepartTime label and,
        /// together with the departure date, for OriginalDepartTime.
        /// </summary>
        private TimeSpan _departSelectedTime;
        public TimeSpan DepartSelectedTime
        {
            get { return _departSelectedTime; }
            set { SetProperty(ref _departSelectedTime, value); }
        }
        private DateTime _triggerTime;
        public DateTime TriggerTime
        {
            get { return _triggerTime; }
            set { SetProperty(ref _triggerTime, value); }
        }
        private DateTime _originalDepartTime;
        /// <summary>
        /// The departure DateTime that is submitted. It starts as the current time truncated to the
        /// minute, and the departure edit replaces its time of day.
        /// </summary>
        public DateTime OriginalDepartTime
        {
            get { return _originalDepartTime; }
            set { SetProperty(ref _originalDepartTime, value); }
        }

        private string _refusalReason;
        /// <summary>
        /// Set only by RefuseSignatureCommand. SendSignature sends an empty string when it is null
        /// or empty.
        /// </summary>
        public string RefusalReason
        {
            get { return _refusalReason; }
            set { SetProperty(ref _refusalReason, value); }
        }
        private bool _isRefuseToSign;
        public bool IsRefuseToSign
        {
            get
            { return _isRefuseToSign; }
            set { SetProperty(ref _isRefuseToSign, value); }
        }

        private string _dwellArrive;
        /// <summary>
        /// Arrive and depart event names passed through CamelCase, for example "ARRIVE" becomes
        /// "Arrive".
        /// </summary>
        public string DwellArrive
        {
            get { return _dwellArrive; }
            set { SetProperty(ref _dwellArrive, value); }
        }

        private string _dwellDepart;
        public string DwellDepart
        {
            get { return _dwellDepart; }
            set { SetProperty(ref _dwellDepart, value); }
        }

        private bool _isDwellDepartEditButtonVisible;
        public bool IsDwellDepartEditButtonVisible
        {
            get { return _isDwellDepartEditButtonVisible; }
            set { SetProperty(ref _isDwellDepartEditButtonVisible, value); }
        }

        private bool _isDwellArrivalEditButtonVisible;
        public bool IsDwellArrivalEditButtonVisible
        {
            get { return _isDwellArrivalEditButtonVisible; }
            set { SetProperty(ref _isDwellArrivalEditButtonVisible, value); }
        }
        #endregion
    }
}
