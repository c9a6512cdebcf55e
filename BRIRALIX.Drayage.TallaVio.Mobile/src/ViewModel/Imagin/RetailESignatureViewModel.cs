/*
 * Drives a retail e-signature screen for one move. When the page is pushed, LoadComponent fills
 * the display properties from DetailGeneral, so the pushing code must set DetailGeneral first;
 * BindingDwellSummary then seeds the arrival and departure times and the dwell text. The arrival
 * and departure pickers feed ArrivalSelectedTime and DepartSelectedTime into ArrivalTimeInHours
 * and OriginalDepartTime and recompute the dwell through CalculateDepartTimeAndDwellTime. The same
 * fields are later copied into the bill-of-lading preview model and into the signature request.
 * SendSignature checks the name and signature, queues the image as a local send document and
 * submits one combined task; on an accepted result it marks the detention signature and the move's
 * departure as done, persists the move and pops the page.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Essentials;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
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
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// Every bindable property below goes through SetProperty, so each assignment made by the load,
    /// picker and send paths refreshes the bound view.
    /// </summary>
    public class RetailESignatureViewModel : CustomViewModelBase
    {
        #region fields

        readonly IReadMove _readMove;
        readonly IBeSendDocumentRepository _beSendDocumentRepository;
        private readonly IBeRetailESignatureRepository _beDetentionSignatureRepository;
        private readonly IConfigurationManager _configurationManager;
        private readonly IFolderProvider _folderProvider;
        /// <summary>
        /// Only InvalidatePageCloseTimer cancels and clears this timer, and ExitPage, when it runs,
        /// ends by calling it.
        /// </summary>
        private Timer PageCloseTimer;
        /// <summary>
        /// Re-entrancy guard for ExitPage. It is set at entry and cleared on each exit path,
        /// including across the five-second wait, so repeated ticks cannot queue a second pop.
        /// </summary>
        private bool isTimerBusy;
        private BEMoveDetail _detailGeneral;
        private string _dateToday;
        /// <summary>
        /// Starts empty and is reset to empty on every load; SendSignature refuses to continue
        /// while it is empty.
        /// </summary>
        private string _signeeName = string.Empty;
        private string _disclaimer;
        private BERetailESignature _detentionSignatureDetails;
        private string _appointmentDates;
        private string _hazardousMaterial;
        private string _timeArrivalOrig;
        private string _timeDepartureOrig;
        private string _timeArrivalDest;
        private string _timeDepartureDest;
        private string _chassisNumber;
        private string _temperature;
        private string _originInfo;
        private string _destinationInfo;
        private bool _hasTemperature;
        private bool _hasEmptyContainer;
        private string _equipmentRequested;
        private int _enableParkingLoc;
        /// <summary>
        /// Set to 1 or 0 rather than a bool, like _enableParkingLoc; LoadComponent writes only
        /// those two values.
        /// </summary>
        private int _isWeightVisible;
        private string _equipmentType;
        private string _equipmentSize;
        private string _pickupNote;
        private bool isDetentionESignatureVisible;
        private string _timeArrival;
        private string _timeDestinationArrival;
        private string _departTime;
        private string _dwellTime;
        /// <summary>
        /// Arrival moment as currently edited. Its date part is kept when the picker changes the
        /// time.
        /// </summary>
        private DateTime _arrivalTimeInHours;
        /// <summary>
        /// Arrival moment as first loaded. SendSignature compares its time of day with
        /// ArrivalSelectedTime to decide whether an arrival update is sent.
        /// </summary>
        private DateTime _arrivalTimeInHoursRequest;

        private DateTime _departureTimeInHours;
        private DateTime _departureTimeInHoursRequest;
        private bool isEditDepartPickerVisible;
        private bool isEditArrivalPickerVisible;
        private TimeSpan _arrivalSelectedTime;
        private TimeSpan _departSelectedTime;
        /// <summary>
        /// Scratch value holding a date combined with a picked time, before it is written back to
        /// the edited arrival or departure field.
        /// </summary>
        private DateTime _triggerTime;
        /// <summary>
        /// Holds the departure moment as currently edited, not a fixed original. It starts at the
        /// current time truncated to the minute and is replaced each time the departure picker
        /// confirms.
        /// </summary>
        private DateTime _originalDepartTime;
        private string _refusalReason;
        private bool _isRefuseToSign;
        private string _dwellArrive;
        private string _dwellDepart;
        private bool _isDwellDepartEditButtonVisible;
        private bool _isDwellArrivalEditButtonVisible;

        #region document

        private PreviewDocumentModel _previewDocumentModel;

        #endregion



        #endregion

        #region constructor

        /// <summary>
        /// Only stores dependencies; no data is read here. Loading happens in OnPushed, which needs
        /// DetailGeneral to be set by then.
        /// </summary>
        public RetailESignatureViewModel(IReadMove readMove,
            IBeSendDocumentRepository beSendDocumentRepository,
            IFolderProvider folderProvider,
            IGpsRepository gpsRepository,
            IBeRetailESignatureRepository beDetentionSignatureRepository,
            IPersistentStorageManager persistentStorageManager,
            IConfigurationManager configurationManager)
        {
            _readMove = readMove;
            _beSendDocumentRepository = beSendDocumentRepository;
            _folderProvider = folderProvider;
            _gpsRepository = gpsRepository;
            _persistentStorageManager = persistentStorageManager;
            _beDetentionSignatureRepository = beDetentionSignatureRepository;
            _configurationManager = configurationManager;
        }

        #endregion

        #region model

        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        public string DateToday
        {
            get { return _dateToday; }
            set { SetProperty(ref _dateToday, value); }
        }

        public string Disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        public string SigneeName
        {
            get { return _signeeName; }
            set { SetProperty(ref _signeeName, value); }
        }

        public BERetailESignature DetentionSignatureDetails
        {
            get { return _detentionSignatureDetails; }
            set { SetProperty(ref _detentionSignatureDetails, value); }
        }

        public string AppointmentDates
        {
            get { return _appointmentDates; }
            set { SetProperty(ref _appointmentDates, value); }
        }

        public string HazardousMaterial
        {
            get { return _hazardousMaterial; }
            set { SetProperty(ref _hazardousMaterial, value); }
        }

        public string TimeArrivalOrig
        {
            get { return _timeArrivalOrig; }
            set { SetProperty(ref _timeArrivalOrig, value); }
        }

        public string TimeDepartureOrig
        {
            get { return _timeDepartureOrig; }
            set { SetProperty(ref _timeDepartureOrig, value); }
        }

        public string TimeArrivalDest
        {
            get { return _timeArrivalDest; }
            set { SetProperty(ref _timeArrivalDest, value); }
        }

        public string TimeDepartureDest
        {
            get { return _timeDepartureDest; }
            set { SetProperty(ref _timeDepartureDest, value); }
        }

        public string ChassisNumber
        {
            get { return _chassisNumber; }
            set { SetProperty(ref _chassisNumber, value); }
        }

        public string Temperature
        {
            get { return _temperature; }
            set { SetProperty(ref _temperature, value); }
        }

        public string OriginInfo
        {
            get { return _originInfo; }
            set { SetProperty(ref _originInfo, value); }
        }

        public string DestinationInfo
        {
            get { return _destinationInfo; }
            set { SetProperty(ref _destinationInfo, value); }
        }

        public bool HasTemperature
        {
            get { return _hasTemperature; }
            set { SetProperty(ref _hasTemperature, value); }
        }

        public bool HasEmptyContainer
        {
            get { return _hasEmptyContainer; }
            set { SetProperty(ref _hasEmptyContainer, value); }
        }

        public string EquipmentRequested
        {
            get { return _equipmentRequested; }
            set { SetProperty(ref _equipmentRequested, value); }
        }

        public int EnableParkingLoc
        {
            get { return _enableParkingLoc; }
            set { SetProperty(ref _enableParkingLoc, value); }
        }

        public int IsWeightVisible
        {
            get { return _isWeightVisible; }
            set { SetProperty(ref _isWeightVisible, value); }
        }

        public string EquipmentType
        {
            get { return _equipmentType; }
            set { SetProperty(ref _equipmentType, value); }
        }

        public string EquipmentSize
        {
            get { return _equipmentSize; }
            set { SetProperty(ref _equipmentSize, value); }
        }

        public string PickupNote
        {
            get { return _pickupNote; }
            set { SetProperty(ref _pickupNote, value); }
        }

        public bool IsDetentionESignatureVisible
        {
            get { return isDetentionESignatureVisible; }
            set { SetProperty(ref isDetentionESignatureVisible, value); }
        }

        public string TimeArrival
        {
            get { return _timeArrival; }
            set { SetProperty(ref _timeArrival, value); }
        }

        public string TimeDestinationArrival
        {
            get { return _timeDestinationArrival; }
            set { SetProperty(ref _timeDestinationArrival, value); }
        }

        public string DepartTime
        {
            get { return _departTime; }
            set { SetProperty(ref _departTime, value); }
        }

        public string DwellTime
        {
            get { return _dwellTime; }
            set { SetProperty(ref _dwellTime, value); }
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

        public bool IsEditDepartPickerVisible
        {
            get { return isEditDepartPickerVisible; }
            set { SetProperty(ref isEditDepartPickerVisible, value); }
        }

        public bool IsEditArrivalPickerVisible
        {
            get { return isEditArrivalPickerVisible; }
            set { SetProperty(ref isEditArrivalPickerVisible, value); }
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

        public string DwellArrive
        {
            get { return _dwellArrive; }
            set { SetProperty(ref _dwellArrive, value); }
        }

        public string DwellDepart
        {
            get { return _dwellDepart; }
            set { SetProperty(ref _dwellDepart, value); }
        }

        public bool IsDwellDepartEditButtonVisible
        {
            get { return _isDwellDepartEditButtonVisible; }
            set { SetProperty(ref _isDwellDepartEditButtonVisible, value); }
        }

        public bool IsDwellArrivalEditButtonVisible
        {
            get { return _isDwellArrivalEditButtonVisible; }
            set { SetProperty(ref _isDwellArrivalEditButtonVisible, value); }
        }

        public PreviewDocumentModel previewDocumentModel
        {
            get { return _previewDocumentModel; }
            set { SetProperty(ref _previewDocumentModel, value); }
        }

        #endregion

        #region commands

        /// <summary>
        /// Pops the page without sending or storing anything.
        /// </summary>
        public ICommand OnCancelButton => CreateCommand(async () => await _navigator.PopAsync());

        /// <summary>
        /// Hands the current move object to the email popup. On a signed send, DetailGeneral is
        /// reloaded from _readMove before the request reads SendCustomerPODCopy, so only values
        /// that reload returns reach the request.
        /// </summary>
        public ICommand AddEmailTapped => CreateCommand(async () =>
        {
            await _navigator.PushPopUpAsync<AddEmailPopupViewModel>(vm =>
            {
                vm.DetailGeneral = DetailGeneral;
            });
        });

        /// <summary>
        /// Same pattern as the email popup; CustomerSignatureNote is read from DetailGeneral when
        /// the signature request is built.
        /// </summary>
        public ICommand AddNotesTapped => CreateCommand(async () =>
        {
            await _navigator.PushPopUpAsync<AddNotesPopupViewModel>(vm =>
            {

                vm.DetailGeneral = DetailGeneral;
            });
        });

        #endregion

        #region lifecycle

        public override void OnPushed()
        {
            base.OnPushed();
            // The geofence flag is cleared before the screen loads its data.
            GeofenceTallaVio.isValidScreen = false;

            LoadComponent();
            // Toast is shown for three seconds after the properties are filled.
            UserDialogs.Instance.Toast(new ToastConfig(AppResources.toast_msg_scroll_down).SetDuration(TimeSpan.FromSeconds(3)));
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Cancels the exit timer and hides the departure picker and its button. The arrival picker
        /// flags are left as they are.
        /// </summary>
        public override void OnDisappearing()
        {
            InvalidatePageCloseTimer();
            IsEditDepartPickerVisible = false;
            IsDwellDepartEditButtonVisible = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// Idempotent: clearing the field after Cancel makes a second call a no-op.
        /// </summary>
        private void InvalidatePageCloseTimer()
        {
            if (PageCloseTimer != null)
            {
                PageCloseTimer.Cancel();
                PageCloseTimer = null;
            }
        }


        /// <summary>
        /// Leaves the page if the stored GPS record shows the truck moving. A missing GPS record
        /// only releases the guard. When movement is found, the method logs, shows a toast, waits
        /// five seconds so the toast can be read, pops on the main thread and cancels the timer.
        /// </summary>
        private async void ExitPage()
        {
            if (isTimerBusy) { return; }
            isTimerBusy = true;
            var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            if (gps == null) { isTimerBusy = false; return; }
            if (GpsHelper.IsTruckMovingWithSpeed(gps.SpeedGps, gps.TimeStamp))
            {
                _logger.LogInfo(string.Format("Tractor movement detected. Exiting from {0}", this));
                ShowTractorMovementToast();

                await Task.Delay(TimeSpan.FromSeconds(5));
                // Navigation is marshalled to the UI thread because the continuation after the
                // delay may resume elsewhere.
                Device.BeginInvokeOnMainThread(async () => await _navigator.PopAsync());
                InvalidatePageCloseTimer();
            }
            isTimerBusy = false;
        }

        /// <summary>
        /// Rebuilds every display property from DetailGeneral on each push; DetailGeneral must be
        /// non-null. Fields whose source is empty are generally left at their previous value rather
        /// than cleared.
        /// </summary>
        void LoadComponent()
        {
            DateToday = DateTime.Now.ToString("MM/dd/yyyy");
            SigneeName = string.Empty;

            // Example: begin "B" and end "E" give "B - " plus a newline plus "E". With only an end
            // value, appending to a null string yields just "E". With neither, the previous value
            // stays.
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentBegin))
            {
                AppointmentDates = DetailGeneral.DestinationAppointmentBegin + @" - " + "\n";
            }
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentEnd))
            {
                AppointmentDates += DetailGeneral.DestinationAppointmentEnd;
            }
            // The yes text comes from resources, while the no text is a literal.
            if (DetailGeneral.HazardousMaterial)
            {
                HazardousMaterial = AppResources.lblHazardousYes;
            }
            else
            {
                HazardousMaterial = "No";
            }
            // The returned array is read by position: origin arrival, origin departure,
            // destination arrival, destination departure. It must hold at least four entries.
            var retailTimeArr = MoveHelper.UpdateTimeArrDep(DetailGeneral);
            TimeArrivalOrig = retailTimeArr[0];
            TimeDepartureOrig = retailTimeArr[1];
            TimeArrivalDest = retailTimeArr[2];
            TimeDepartureDest = retailTimeArr[3];

            #region DwellTime calculation

            // Seeds ArrivalTimeInHours, OriginalDepartTime, the selected times and DwellTime that
            // the pickers and SendSignature rely on.
            BindingDwellSummary();
            #endregion

            ChassisNumber = DetailGeneral.GetChassisNumber();

            // Only the four listed container types show a temperature. Example: temperature "-10"
            // with unit "F" gives "-10 °F". For other types, Temperature keeps whatever it held
            // before.
            HasTemperature = false;
            if (!string.IsNullOrEmpty(DetailGeneral.Container_Type))
            {
                if (DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DH) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DR) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_HR) ||
                    DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_RE))
                {
                    HasTemperature = true;
                    if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp) &&
                        !string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
                    {
                        Temperature = (DetailGeneral.Container_Temp + " °" +
                                       DetailGeneral.Container_Temp_Unit);
                    }
                    else
                    {
                        Temperature = "";
                    }
                }
            }

            // The empty-container name is written back onto the move object itself, not onto a
            // view model property.
            HasEmptyContainer = DetailGeneral.CheckPoolEvent();
            DetailGeneral.EmptyContainerName = HasEmptyContainer ? DetailGeneral.GetEmptyContainerNumber() : string.Empty;

            // Example: program "P" and type "T" give "P T". Program alone gives "P " with a
            // trailing space, and type alone gives "T".
            var equipmentRequested = string.Empty;
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentProgramRequested))
            {
                equipmentRequested = DetailGeneral.EquipmentProgramRequested + " ";
            }
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentTypeRequested))
            {
                equipmentRequested += DetailGeneral.EquipmentTypeRequested;
            }

            EquipmentRequested = equipmentRequested;

            if (!string.IsNullOrEmpty(DetailGeneral.ParkingLocation))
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

            // LoadType "C" takes the equipment type and size from the chassis fields; any other
            // value takes them from the container fields. Empty source values leave the earlier
            // EquipmentType or EquipmentSize in place.
            if (DetailGeneral.LoadType == "C")
            {
                if (!string.IsNullOrEmpty(DetailGeneral.Chassis_Type))
                {
                    EquipmentType = DetailGeneral.Chassis_Type;
                }
                if (!string.IsNullOrEmpty(DetailGeneral.Chassis_Size))
                {
                    EquipmentSize = DetailGeneral.Chassis_Size;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(DetailGeneral.Container_Type))
                {
                    EquipmentType = DetailGeneral.Container_Type;
                }
                if (!string.IsNullOrEmpty(DetailGeneral.Container_Size))
                {
                    EquipmentSize = DetailGeneral.Container_Size;
                }
            }

            // Each note containing either marker adds the text after its first '-', prefixed by a
            // newline, so PickupNote begins with a newline. A note without '-' gives IndexOf -1,
            // so Substring(0) keeps the whole note. A null or empty array leaves PickupNote
            // untouched.
            var flagCodeNotes = DetailGeneral.FlagCodeNotes;
            if (flagCodeNotes != null && flagCodeNotes.Length > 0)
            {
                var noteValue = string.Empty;
                foreach (var note in flagCodeNotes)
                {
                    if (note.Contains(ViewConstants.DRIVER_NOTE) ||
                        note.Contains(ViewConstants.NOTE))
                    {
                        noteValue = noteValue + Environment.NewLine + note.Substring(note.IndexOf('-') + 1);
                    }
                }

                PickupNote = noteValue;
            }

            // Missing parts become empty strings, so an all-empty origin shows as ", , ".
            OriginInfo = DetailGeneral.OriginCity + ", " + DetailGeneral.OriginState + ", " + DetailGeneral.OriginZipCode;
            DestinationInfo = DetailGeneral.DestinationCity + ", " + DetailGeneral.DestinationState + ", " + DetailGeneral.DestinationZipCode;

            // Moves flagged for retail e-signature use the resource disclaimer; all others read
            // the text stored under the DISCLAIMER key.
            if (DetailGeneral.IsRetailESignatureAvailable)
            {
                Disclaimer =  AppResources.detention_esignature_disclaimer;
            }
            else
            {
                Disclaimer = _persistentStorageManager.ReadValue<string>(ViewConstants.DISCLAIMER);
            }

            IsDetentionESignatureVisible = DetailGeneral.IsDetentioneSignatureVisible;
        }


        #endregion
        /// <summary>
        /// Shows the arrival picker and its button; the time is applied only when
        /// ArriveTimeSelectedCommand runs.
        /// </summary>
        public ICommand btnEditArrive => CreateCommand(async () =>
         {
             IsEditArrivalPickerVisible = true;
             IsDwellArrivalEditButtonVisible = true;

         });
        /// <summary>
        /// Keeps the date of the current arrival and swaps in the picked time. Example: arrival day
        /// D 22:15 with pick 08:30 gives day D 08:30, because the date is never moved. The dwell is
        /// then recomputed against the current departure.
        /// </summary>
        public ICommand ArriveTimeSelectedCommand => CreateCommand(async () =>
         {
             _triggerTime = ArrivalTimeInHours.Date + ArrivalSelectedTime;
             ArrivalTimeInHours = _triggerTime;
             CalculateDepartTimeAndDwellTime(_triggerTime, OriginalDepartTime);
             IsEditArrivalPickerVisible = false;
             IsDwellArrivalEditButtonVisible = false;
         });
        public ICommand ArriveTimeFocusCommand => CreateCommand(async () =>
         {

         });
        /// <summary>
        /// Shows the departure picker and its button, mirroring btnEditArrive.
        /// </summary>
        public ICommand btnEditDepart => CreateCommand(async () =>
        {
            IsEditDepartPickerVisible = true;
            IsDwellDepartEditButtonVisible = true;
        });
        /// <summary>
        /// Same as the arrival case: keeps OriginalDepartTime's date, applies DepartSelectedTime,
        /// and recomputes with the arrival left unchanged.
        /// </summary>
        public ICommand DepartTimeSelectedCommand => CreateCommand(async () =>
         {
             _triggerTime = OriginalDepartTime.Date + DepartSelectedTime;
             OriginalDepartTime = _triggerTime;
             CalculateDepartTimeAndDwellTime(ArrivalTimeInHours, _triggerTime);
             IsEditDepartPickerVisible = false;
             IsDwellDepartEditButtonVisible = false;
         });
        public ICommand DepartTimeFocusCommand => CreateCommand(async () =>
         {

         });


        /// <summary>
        /// Strips underscores, then lowercases every capital run except its first letter. Example:
        /// "ARRIVE" gives "Arrive", and "ARRIVE_NOW" gives "Arrivenow". A run followed by a
        /// non-capital keeps its last capital, because the regex backtracks: "ARRIVE now" becomes
        /// "ArrivE now". Text left empty after removing underscores returns "Null".
        /// </summary>
        private static string CamelCase(string s)
        {
            var withoutUnderscores = s.Replace("_", "");
            if (withoutUnderscores.Length == 0)
                return "Null";

            var camelCase = Regex.Replace(withoutUnderscores, @"([A-Z])([A-Z]+)($|[A-Z])",
                m => m.Groups[1].Value + m.Groups[2].Value.ToLower() + m.Groups[3].Value);
            return char.ToUpper(camelCase[0]) + camelCase.Substring(1);
        }

        /// <summary>
        /// Seeds the arrival and departure fields and the dwell text. The format list covers the
        /// date shapes the move may store, and each has minute precision or finer.
        /// </summary>
        public void BindingDwellSummary()
        {
            string[] period = new string[] { "MM/dd/yyyy HH:mm", "MM/dd/yyyy HH:mm:ss", "MMM dd, yyyy", "MMM dd, yyyy · HH:mm", "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy HH:mm" };
            // These labels are the event resource strings passed through CamelCase.
            DwellArrive = CamelCase(AppResources.event_arrive);
            DwellDepart = CamelCase(AppResources.event_depart);

            DateTime outOrigin, inDest, originalDepartTime;
            // State 1001 reads the origin arrival and state 1003 the destination arrival. In any
            // other state, or when the string is empty, the arrival fields keep their current
            // values (DateTime.MinValue and 00:00 on a first load).
            if (DetailGeneral.CurrentState() == 1001 && !string.IsNullOrEmpty(DetailGeneral.TimeArrivalOrig))
            {
                // A failed TryParseExact yields DateTime.MinValue, which the next line tests in
                // place of the returned bool.
                DateTime.TryParseExact(DetailGeneral.TimeArrivalOrig, period, CultureInfo.InvariantCulture, DateTimeStyles.None, out outOrigin);
                if (outOrigin != DateTime.MinValue)
                {
                    // TimeOfDay.ToString gives a value like "14:05:00". Parsing that as HH:mm:ss
                    // and printing as hh:mm tt yields "02:05 PM", followed by the zone name that
                    // applies at the arrival moment.
                    string timeInStringFormat = outOrigin.TimeOfDay.ToString();
                    ArrivalTimeInHours = outOrigin;
                    ArrivalTimeInHoursRequest = outOrigin;
                    var TimezoneName = TimeZoneInfo.Local.IsDaylightSavingTime(outOrigin)
                          ? TimeZoneInfo.Local.DaylightName
                          : TimeZoneInfo.Local.StandardName;
                    TimeArrival = $"{DateTime.ParseExact(timeInStringFormat, "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture)} {TimezoneName}";
                    ArrivalSelectedTime = outOrigin.TimeOfDay;
                }
                else
                {
                    // If the stored arrival cannot be parsed, the current time truncated to the
                    // minute is used and the label is cleared. The call at the end of this method
                    // rewrites that label from ArrivalSelectedTime.
                    DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), period, CultureInfo.InvariantCulture, DateTimeStyles.None, out outOrigin);
                    ArrivalTimeInHours = outOrigin;
                    ArrivalTimeInHoursRequest = outOrigin;
                    TimeArrival = string.Empty;
                    ArrivalSelectedTime = outOrigin.TimeOfDay;
                }
            }
            else if (DetailGeneral.CurrentState() == 1003 && !string.IsNullOrEmpty(DetailGeneral.TimeArrivalDest))
            {
                DateTime.TryParseExact(DetailGeneral.TimeArrivalDest, period, CultureInfo.InvariantCulture, DateTimeStyles.None, out inDest);
                if (inDest != DateTime.MinValue)
                {
                    string timeInStringFormat = inDest.TimeOfDay.ToString();
                    ArrivalTimeInHours = inDest;
                    ArrivalTimeInHoursRequest = inDest;
                    var TimezoneName = TimeZoneInfo.Local.IsDaylightSavingTime(inDest)
                          ? TimeZoneInfo.Local.DaylightName
                          : TimeZoneInfo.Local.StandardName;
                    TimeArrival = $"{DateTime.ParseExact(timeInStringFormat, "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture)} {TimezoneName}";
                    ArrivalSelectedTime = inDest.TimeOfDay;
                }
                else
                {
                    DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), period, CultureInfo.InvariantCulture, DateTimeStyles.None, out inDest);
                    ArrivalTimeInHours = inDest;
                    ArrivalTimeInHoursRequest = inDest;
                    TimeArrival = string.Empty;
                    ArrivalSelectedTime = inDest.TimeOfDay;
                }
            }

            // Departure always starts as now, truncated to the minute. The freshly formatted
            // string matches the first pattern, so the first branch is the one normally taken.
            DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), period, CultureInfo.InvariantCulture, DateTimeStyles.None, out originalDepartTime);
            if (originalDepartTime != DateTime.MinValue)
            {
                OriginalDepartTime = originalDepartTime;
                var TimezoneName = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now)
                      ? TimeZoneInfo.Local.DaylightName
                      : TimeZoneInfo.Local.StandardName;
                DepartTime = $"{DateTime.ParseExact(originalDepartTime.TimeOfDay.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture)} {TimezoneName}";
                DepartSelectedTime = originalDepartTime.TimeOfDay;
            }
            else
            {
                DateTime.TryParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture), period, CultureInfo.InvariantCulture, DateTimeStyles.None, out originalDepartTime);
                OriginalDepartTime = originalDepartTime;
                DepartTime = string.Empty;
                DepartSelectedTime = originalDepartTime.TimeOfDay;
            }
            // Runs after both sides are set. It overwrites TimeArrival and DepartTime from the
            // selected TimeSpans; in a state other than 1001 or 1003 on a first load, the arrival
            // shows "12:00 AM".
            CalculateDepartTimeAndDwellTime(ArrivalTimeInHours, OriginalDepartTime);
        }

        /// <summary>
        /// Formats both time labels from the selected TimeSpans, using the zone name in effect now,
        /// and builds the dwell text from the difference of the two arguments. Seconds are ignored.
        /// </summary>
        public void CalculateDepartTimeAndDwellTime(DateTime arrivalTime, DateTime departTime)
        {
            var TimezoneName = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now)
                     ? TimeZoneInfo.Local.DaylightName
                     : TimeZoneInfo.Local.StandardName;
            // TimeSpan.ToString() produces "hh:mm:ss" for values under one day, which is the only
            // shape ParseExact here accepts.
            TimeArrival = $"{DateTime.ParseExact(ArrivalSelectedTime.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture)} {TimezoneName}";
            DepartTime = $"{DateTime.ParseExact(DepartSelectedTime.ToString(), "HH:mm:ss", null).ToString("hh:mm tt", CultureInfo.CurrentCulture)} {TimezoneName}";

            // Example: 08:30 to 11:45 gives day "00", hour "03", minute "15", so the text is "03"
            // plus the hours label and "15" plus the minutes label. A zero difference gives an
            // empty string. Custom TimeSpan formats print no sign, so a departure two hours before
            // arrival still reads "02" hours.
            var difference = departTime - arrivalTime;
            string result = string.Empty;
            string day = difference.ToString("dd");
            string hour = difference.ToString("hh");
            string minute = difference.ToString("mm");

            if (day.Equals("00"))
            {
                result = string.Empty;
            }
            else
            {
                result += $"{day}{AppResources.dwellDay} ";
            }

            if (!hour.Equals("00"))
            {
                result += $"{hour}{AppResources.dwellHours} ";
            }

            if (!minute.Equals("00"))
            {
                result += $"{minute}{AppResources.dwellMinutes}";
            }
            DwellTime = result;
        }

        #region documentservice

        public ICommand DownloadBOLDocument => CreateCommand(async () =>
        {
            await LoadAndDisplayPDF();
        });

        /// <summary>
        /// Opens the bill of lading for the move. On iOS it downloads the PDF into cache under a
        /// loading indicator; on Android it builds an embedded Google Docs viewer address; on other
        /// platforms the URL stays empty. In every case that passes the content-id check, it pushes
        /// the document view model.
        /// </summary>
        public async Task LoadAndDisplayPDF()
        {
            string docLocation = string.Empty;
            // Placeholder result, replaced by the task response on iOS.
            BEDocument document = new BEDocument()
            {
                Result = 99,
                ResultMessage = ""
            };

            var DocumentService = DependencyService.Get<IDocumentService>();
            // The preview carries the current time edits so the document screen receives the same
            // arrival and departure values.
            PreviewDocumentModel previewDocumentModel = new PreviewDocumentModel
            {
                DocumentUrl = docLocation,
                ArrivalSelectedTime = this.ArrivalSelectedTime,
                ArrivalTimeInHours = this.ArrivalTimeInHours,
                ArrivalTimeInHoursRequest = this.ArrivalTimeInHoursRequest,
                OriginalDepartTime = this.OriginalDepartTime,
                DepartSelectedTime = this.DepartSelectedTime
            };

            if (Device.RuntimePlatform == Device.iOS)
            {
                using (this.StartLoading(AppResources.LoadingMessage))
                {
                    _appseeService.RecordScreenAction("VIEW_DOCUMENT_ACTION");

                    GetDocumentFromCMTask theDocument = new GetDocumentFromCMTask();
                    if (string.IsNullOrEmpty(DetailGeneral.OriginBillOfLadingContentManagerId))
                    {
                        // Returning inside the using block still disposes the loading indicator.
                        await ShowOkAlert(AppResources.warning, AppResources.bolContentKeyNotAvailable);
                        return;
                    }
                    else
                    {
                        theDocument.contentKey = DetailGeneral.OriginBillOfLadingContentManagerId;
                        _webServiceCallingInfomationProvider.FillTaskDefinition(ref theDocument);
                        document = await TaskManager.Current.ExecuteTaskAsync<BEDocument>(theDocument);
                    }

                    if (document != null && document.document != null)
                    {
                        #region document
                        // writing the document in cache
                        string cachedDocFileName = DocumentService.WriteDataToCache(
                            string.Format("{0}{1}.{2}", DetailGeneral.ExternalMoveId, DateTime.Now.Ticks.ToString(), "pdf"), document.document, "application/pdf");
                        if (!string.IsNullOrWhiteSpace(cachedDocFileName))
                        {
                            previewDocumentModel.DocumentUrl = cachedDocFileName;
                        }
                        #endregion
                    }
                }
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (string.IsNullOrEmpty(DetailGeneral.OriginBillOfLadingContentManagerId))
                    {
                        await ShowOkAlert(AppResources.warning, AppResources.bolContentKeyNotAvailable);
                        return;
                    }
                    // No download on Android: the viewer loads the service's attachment endpoint
                    // from the "Service.Url" setting directly, with spaces in the content key
                    // encoded as %20.
                    docLocation = $"https://docs.google.com/viewerng/viewer?embedded=true&url={_configurationManager.GetString("Service.Url")}/api/Imaging/GetDocumentAsAttachment?contentKey={DetailGeneral.OriginBillOfLadingContentManagerId.Replace(" ", "%20")}";
                    previewDocumentModel.DocumentUrl = docLocation;
                }
            }
            await _navigator.PushAsync<RetailESignatureDocumentViewModel>(vm =>
            {
                vm.DetailGeneral = DetailGeneral;
                vm.previewDocumentModel = previewDocumentModel;
            });

        }


        #endregion

        #region detention


        /// <summary>
        /// Validation runs synchronously and returns the alert task. The signee name is always
        /// required, and an image stream is required unless the user refuses to sign. When
        /// refusing, sign stays an empty array and is sent as such.
        /// </summary>
        public Task SendSignature(Stream imageStream)
        {
            byte[] sign = new byte[0];
            if (string.IsNullOrEmpty(SigneeName))
            {
                return ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_name_required);
            }
            else
            {
                if (!IsRefuseToSign && imageStream == null)
                {
                    return ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_sign_required);
                }
            }

            return SendSignatureAsync();

            async Task SendSignatureAsync()
            {
                using (StartLoading(AppResources.lblSendSignature))
                {
                    if (!IsRefuseToSign)
                    {
                        sign = await SendDocumentViewModel.GetBytesFromStreamAsync(imageStream);
                    }
                    // A signature of 1000 bytes or fewer counts as not a real signature; the user
                    // is alerted and nothing is sent.
                    if (!IsRefuseToSign && sign?.Length <= 1000)
                    {
                        await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_valid_sign_required);
                    }
                    else
                    {
                        #region add esign in local repo
                        if (!IsRefuseToSign)
                        {
                            // The move is reloaded by id before the image is stored, so the send
                            // document and later reads use the repository copy.
                            DetailGeneral = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);
                            var imageUrl = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "CAPTUREDSIGNATURE ", sign);
                            BeSendDocument beSendDocument = new BeSendDocument
                            {
                                TypeSelector = SendDocumentTypeSelector.JobRecord,
                                Id = DetailGeneral.ExternalMoveId,
                                MoveDocuments = new MoveDocuments
                                {
                                    Name = "Signature Capture",
                                    IsAdditional = false,
                                    DocType = "Signature Capture"
                                }
                            };
                            beSendDocument.MoveDocuments.Paths.Add(imageUrl);
                            // Queues the captured image as a job-record send document whose path
                            // is the stored file. This happens before the web task, so it remains
                            // even if the task later fails.
                            _beSendDocumentRepository.Add(beSendDocument, true);

                        }
                        #endregion

                        #region call retaileSignature

                        var updateArrivalDepartureDto = new BEOrder();
                        var task = new CombinedDateBillOfLadingESignature();

                        // The task definition is filled before the fields below are set;
                        // ActivityTimeZone copies task.Timezone as it stands after that call.
                        _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                        task.ActivityCode = "RetailESignature";
                        task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                        // An arrival update is sent only when the picked time of day differs from
                        // the one loaded. Example: loaded 14:05 and picked 14:05 send no arrival
                        // update; picked 14:20 sends one dated from ArrivalTimeInHours.
                        if (this.ArrivalTimeInHoursRequest.TimeOfDay == this.ArrivalSelectedTime)
                        {
                            task.ArriveUpdateDto = null;
                        }
                        else
                        {
                            var activityDate = this.ArrivalTimeInHours.ToString("yyyyMMdd");
                            var activityTime = this.ArrivalTimeInHours.ToString("HH:mm:ss");
                            task.ArriveUpdateDto = updateArrivalDepartureDto;

                            task.ArriveUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, this.ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                            task.ArriveUpdateDto.MoveId = DetailGeneral.MoveId;
                            task.ArriveUpdateDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                            task.ArriveUpdateDto.ActivityDate = activityDate;
                            task.ArriveUpdateDto.ActivityTime = activityTime;
                            task.ArriveUpdateDto.ActivityTimeZone = task.Timezone;
                            task.ArriveUpdateDto.ArriveDepartIndicator = "A";
                            task.ArriveUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                            task.ArriveUpdateDto.CustomerSignerName = string.Empty;
                            task.ArriveUpdateDto.Signature = 0;
                            task.ArriveUpdateDto.LateReasonCode = string.Empty;
                        }
                        // A departure update with indicator "D" is always sent, built from
                        // OriginalDepartTime in the same way as the arrival update.
                        var departDate = this.OriginalDepartTime.ToString("yyyyMMdd");
                        var departTime = this.OriginalDepartTime.ToString("HH:mm:ss");
                        task.DepartUpdateDto = updateArrivalDepartureDto;
                        task.DepartUpdateDto = _readMove.GetDwellTimeBEOrder(DetailGeneral, this.OriginalDepartTime.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                        task.DepartUpdateDto.MoveId = DetailGeneral.MoveId;
                        task.DepartUpdateDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                        task.DepartUpdateDto.ActivityDate = departDate;
                        task.DepartUpdateDto.ActivityTime = departTime;
                        task.DepartUpdateDto.ActivityTimeZone = task.Timezone;
                        task.DepartUpdateDto.ArriveDepartIndicator = "D";
                        task.DepartUpdateDto.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                        task.DepartUpdateDto.CustomerSignerName = string.Empty;
                        task.DepartUpdateDto.Signature = 0;
                        task.DepartUpdateDto.LateReasonCode = string.Empty;
                        task.DetentionSignatureDto = new RetailBOLESignatureRequest();
                        task.DetentionSignatureDto.ESignature = sign;
                        task.DetentionSignatureDto.ExternalMoveId = DetailGeneral.ExternalMoveId;
                        task.DetentionSignatureDto.CustomerNotes = string.IsNullOrEmpty(DetailGeneral.CustomerSignatureNote) ? string.Empty : DetailGeneral.CustomerSignatureNote;
                        task.DetentionSignatureDto.FacilityCode = DetailGeneral.DestinationId;
                        task.DetentionSignatureDto.SendEmail = DetailGeneral.SendCustomerPODCopy;
                        task.DetentionSignatureDto.SigneeFullName = SigneeName;
                        task.DetentionSignatureDto.CustomerCode = DetailGeneral.BillToCustomerId;
                        task.DetentionSignatureDto.EquipmentScacCode = DetailGeneral.EquipmentProgramRequested;
                        task.DetentionSignatureDto.EquipmentNo = DetailGeneral.ContainerNumber;
                        task.DetentionSignatureDto.ChassisNo = DetailGeneral.ChassisNumber;
                        // These two strings are formatted with the current culture, unlike the
                        // invariant-culture strings passed to GetDwellTimeBEOrder.
                        task.DetentionSignatureDto.ArriveTime = this.ArrivalTimeInHours.ToString("MM/dd/yyyy HH:mm:ss");
                        task.DetentionSignatureDto.DepartTime = this.OriginalDepartTime.ToString("MM/dd/yyyy HH:mm:ss");
                        task.DetentionSignatureDto.RefusedToSign = IsRefuseToSign;
                        task.DetentionSignatureDto.RefusalReason = string.IsNullOrEmpty(RefusalReason) ? string.Empty : RefusalReason;

                        // The whole combined task goes through the store-task path; an expired
                        // session is handled first and ends the send.
                        var detentionSignatureResponse = await TaskManager.Current.ExecuteStoreTaskAsync<BEResult>(task);
                        if (SessionHelper.SessionExpiryValidator(detentionSignatureResponse))
                        {
                            Logger.Current.LogInfo("Autologin from SendSignature");
                            HandleSessionExpiry(true);
                            return;
                        }
                        // Error shows the server message and keeps the page open. Success, 99,
                        // NO_MOVE and NO_DEVICE are all handled as accepted. Any other result
                        // shows a generic error.
                        switch (detentionSignatureResponse.Result)
                        {
                            case (int)Result.Error:
                                {
                                    await ShowOkAlert(AppResources.error, detentionSignatureResponse.ResultMessage);
                                }
                                break;
                            case (int)Result.Success:
                            case 99:
                            case (int)ResultIndicator.NO_MOVE:
                            case (int)ResultIndicator.NO_DEVICE:
                                {
                                    _logger.LogInfo($"CreateRetailBOLESignConsolidatedAsync :: {DetailGeneral.GetMoveOriginDestinationIndicator() + DetailGeneral.GetMoveArrivalDepartureIndicator()} :: {detentionSignatureResponse.Result} :: {detentionSignatureResponse.ResultMessage}");
                                    // From here on, writes go to the move GetOnGoingMove returns,
                                    // not to the reloaded copy used to build the request.
                                    DetailGeneral = _readMove.GetOnGoingMove();
                                    _persistentStorageManager.AddValue<DateTime>("ShareSaveDateHour", OriginalDepartTime);



                                    // Marks the stored detention signature as signed with its
                                    // button hidden, and ties it to this move's external id.
                                    this.DetentionSignatureDetails = _beDetentionSignatureRepository.GetDetentionSignatureObject();

                                    if (this.DetentionSignatureDetails != null)
                                    {
                                        this.DetentionSignatureDetails.IsDetentionSigned = true;
                                        this.DetentionSignatureDetails.IsDetentionButtonVisible = false;
                                        this.DetentionSignatureDetails.MoveId = this.DetailGeneral.ExternalMoveId;
                                        _beDetentionSignatureRepository.Update(DetentionSignatureDetails, true);
                                    }
                                    // An empty geofence array is normalised to null before the
                                    // move is saved.
                                    if (DetailGeneral.GeofenceDataOriginXY != null && DetailGeneral.GeofenceDataOriginXY.Length == 0)
                                    {
                                        DetailGeneral.GeofenceDataOriginXY = null;
                                    }
                                    // State 1001 confirms the origin departure and state 1003 the
                                    // destination departure, also recording the move id as the
                                    // last finished manual move. Other states get only the shared
                                    // writes above.
                                    switch (DetailGeneral.CurrentState())
                                    {
                                        case 1001:
                                            DetailGeneral.OriginDepartureDateCopy = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                            DetailGeneral.TimeDepartureOrig = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                            DetailGeneral.DepartureOrigConfirmed = true;
                                            DetailGeneral.DepartureOrigType = 1;
                                            DetailGeneral.OriginDepartTimeRequested = false;
                                            DetailGeneral.IsDetentioneSignatureVisible = false;
                                            DetailGeneral.IsDetentioneSignatureCaptured = true;
                                            break;
                                        case 1003:
                                            DetailGeneral.DestinationDepartureDateCopy = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                            DetailGeneral.TimeDepartureDest = OriginalDepartTime.ToString("MM/dd/yyyy HH:mm");
                                            DetailGeneral.DepartureDestConfirmed = true;
                                            DetailGeneral.DepartureDestType = 1;
                                            DetailGeneral.DestinationEndTimeRequested = false;
                                            DetailGeneral.IsDetentioneSignatureVisible = false;
                                            DetailGeneral.IsDetentioneSignatureCaptured = true;
                                            _persistentStorageManager.AddValue<string>("LAST FINISHED MANUAL MOVEID", DetailGeneral.ExternalMoveId);
                                            break;
                                    }

                                    // Persists the move and pops the page only on an accepted
                                    // result.
                                    _readMove.UpdateMove(DetailGeneral);
                                    await _navigator.PopAsync();
                                }
                                break;
                            default:
                                {
                                    await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);
                                }
                                break;
                        }
                        #endregion
                    }
                }
            }


        }
        #endregion
    }
}
