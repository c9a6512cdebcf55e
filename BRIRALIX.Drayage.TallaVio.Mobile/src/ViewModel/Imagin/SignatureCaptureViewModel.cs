/*
 * Backs the signature screen for one move, which is held in DetailGeneral and must be set before
 * the page is pushed. When the page is pushed, LoadComponent turns the move into display strings
 * and flags. SendSignature checks the signee name and the image, then reloads the move and stores
 * the image as a document record. It then sends a "SS" task online; on success, or on a 99 result
 * or no network, it marks the move as signed, pops the page and runs ActionSignSubmit. While the
 * page is visible, a timer calls ExitPage, which closes the page once GPS shows the truck moving.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using Acr.UserDialogs;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// View model for capturing a customer signature on a move, plus the read-only move details
    /// shown beside it.
    /// </summary>
    public class SignatureCaptureViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Reloads the move before sending and saves the SignatureCaptured flag afterwards.
        /// </summary>
        private readonly IReadMove _readMove;
        /// <summary>
        /// Receives the document record that points at the stored signature image.
        /// </summary>
        private readonly IBeSendDocumentRepository _beSendDocumentRepository;
        /// <summary>
        /// Writes the signature bytes to a file and returns the path that goes into the document
        /// record.
        /// </summary>
        private readonly IFolderProvider _folderProvider;

        /// <summary>
        /// Created anew in each OnAppearing and set to null by InvalidatePageCloseTimer, so a page
        /// that reappears never keeps a cancelled timer.
        /// </summary>
        private Timer PageCloseTimer;
        /// <summary>
        /// Set while ExitPage is awaiting, so a timer tick that arrives meanwhile returns at once
        /// instead of running a second check.
        /// </summary>
        private bool isTimerBusy;

        //Variable declaration
        private BEMoveDetail _detailGeneral;
        private string _dateToday;
        private string _disclaimer;
        private string _signeeName;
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
        /// <summary>
        /// Holds 1 or 0 rather than a bool; LoadComponent sets 1 when the move has a parking
        /// location.
        /// </summary>
        private int _enableParkingLoc;
        /// <summary>
        /// Holds 1 or 0; LoadComponent sets 1 only when the move weight is above zero.
        /// </summary>
        private int _isWeightVisible;
        private string _equipmentType;
        private string _equipmentSize;
        private string _pickupNote;
        /// <summary>
        /// Only stores the dependencies; display fields stay empty until OnPushed runs
        /// LoadComponent.
        /// </summary>
        public SignatureCaptureViewModel(IReadMove readMove, IBeSendDocumentRepository beSendDocumentRepository,
            IFolderProvider folderProvider, IGpsRepository gpsRepository)
        {
            _readMove = readMove;
            _beSendDocumentRepository = beSendDocumentRepository;
            _folderProvider = folderProvider;
            _gpsRepository = gpsRepository;
        }

        #region Properties

        /// <summary>
        /// Must be set by the opener before the page is pushed. SendSignature replaces it with the
        /// copy read back from _readMove before building the document and task.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set
            {
                SetProperty(ref _detailGeneral, value);
            }
        }

        public string DateToday
        {
            get { return _dateToday; }
            set
            {
                SetProperty(ref _dateToday, value);
            }
        }

        public string Disclaimer
        {
            get { return _disclaimer; }
            set
            {
                SetProperty(ref _disclaimer, value);
            }
        }

        public string SigneeName
        {
            get { return _signeeName; }
            set
            {
                SetProperty(ref _signeeName, value);
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Leaves the page without storing, sending or marking anything on the move.
        /// </summary>
        public ICommand OnCancelButton
        {
            get
            {
                return this.CreateCommand(async () =>
                {
                    await _navigator.PopAsync();
                });
            }        
        }

        /// <summary>
        /// Opens the email popup and hands it the current DetailGeneral before it is shown.
        /// </summary>
        public ICommand AddEmailTapped
        {
            get
            {
                return this.CreateCommand(async () =>
               {
                   await _navigator.PushPopUpAsync<AddEmailPopupViewModel>(vm =>
                   {
                       vm.DetailGeneral = DetailGeneral;
                   });

               });
            }
        }

        /// <summary>
        /// Opens the notes popup with the current DetailGeneral. SendSignature later reads
        /// CustomerSignatureNote from the reloaded move, not from this instance.
        /// </summary>
        public ICommand AddNotesTapped
        {
            get
            {
                return this.CreateCommand(async () =>
                {
                    await _navigator.PushPopUpAsync<AddNotesPopupViewModel>(vm =>
                    {
                        vm.DetailGeneral = DetailGeneral;
                    });

                });
            }
        }

        /// <summary>
        /// Checks run in order: name, then stream, then size; any failure shows an alert and sends
        /// nothing. The image is stored and queued as a document before the online call, so that
        /// record exists whatever the call returns.
        /// </summary>
        public async Task SendSignature(System.IO.Stream imageStream)
        {
            // A null or empty name is rejected before the stream is read at all.
            if (string.IsNullOrEmpty(this.SigneeName))
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_name_required);
            }
            else if (imageStream == null)
            {
                await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_sign_required);
            }
            else
            {
                // The loading indicator is disposed when the using block ends, including on the
                // early returns inside it.
                using (StartLoading(AppResources.lblSendSignature))
                {
                    byte[] bytes = await SendDocumentViewModel.GetBytesFromStreamAsync(imageStream);

                    // Images of 1000 bytes or fewer count as no real signature: a 900-byte image
                    // gets the "valid sign required" alert and nothing is stored.
                    if (bytes?.Length <= 1000)
                    {
                        await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.msg_valid_sign_required);
                        return;
                    }

                    //Grab the latest data (directly from disk)
                    DetailGeneral = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);

                    //Quality is not reduced here; the signature bytes are stored and sent as they are
                    string custInfo = await _folderProvider.StoreImageAsync(this.DetailGeneral.ExternalMoveId, "CAPTUREDSIGNATURE ", bytes);
                    // Document record of type MoveDetail keyed by the move id, with the stored
                    // image path added as its only path.
                    var bsds = new BeSendDocument
                    {
                        TypeSelector = SendDocumentTypeSelector.MoveDetail,
                        Id = this.DetailGeneral.ExternalMoveId,
                        MoveDocuments = new MoveDocuments
                        {
                            Name = "Signature Capture",
                            IsAdditional = false,
                            DocType = "Signature Capture",
                        }
                    };
                    bsds.MoveDocuments.Paths.Add(custInfo);

                    _beSendDocumentRepository.Add(bsds, true);

                    // Every optional text field falls back to an empty string instead of null.
                    // ChassisNo joins prefix and number, e.g. "AB" and "123" give "AB123"; if only
                    // one is set, it is used alone; if both are empty, the result is "".
                    var task = new SendSignature
                    {
                        ActivityCode = "SS",
                        Content = bytes,
                        ExternalMoveId = this.DetailGeneral.ExternalMoveId,
                        CustomerNotes = string.IsNullOrEmpty(DetailGeneral.CustomerSignatureNote) ? string.Empty : DetailGeneral.CustomerSignatureNote,
                        FacilityCode = DetailGeneral.DestinationId,
                        SendEmail = DetailGeneral.SendCustomerPODCopy,
                        SigneeFullName = this.SigneeName,
                        CustomerCode = string.IsNullOrEmpty(DetailGeneral.BillToCustomerId) ? string.Empty : DetailGeneral.BillToCustomerId,
                        EquipmentScacCode = string.IsNullOrEmpty(DetailGeneral.EquipmentProgramRequested) ? string.Empty : DetailGeneral.EquipmentProgramRequested,
                        EquipmentNo = string.IsNullOrEmpty(DetailGeneral.ContainerNumber) ? string.Empty : DetailGeneral.ContainerNumber,
                        ChassisNo = string.IsNullOrEmpty(DetailGeneral.ChassisNumber) && string.IsNullOrEmpty(DetailGeneral.ChassisPrefix) ? string.Empty : string.Format("{0}{1}", DetailGeneral.ChassisPrefix, DetailGeneral.ChassisNumber)
                    };
                    // Fills in the call details on the task by ref, before it is executed.
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);

                    // A Result of 0 takes the success branch; any other value goes through the
                    // checks below.
                    var result = await TaskManager.Current.TryExecuteOnline<BEResult>(task);
                    if (result.Result != 0)
                    {
                        // On an expired session, the session handling runs and the method returns
                        // without marking the move as signed or leaving the page.
                        if (SessionHelper.SessionExpiryValidator(result))
                        {
                            Logger.Current.LogInfo("Autologin from SendSignature");
                            HandleSessionExpiry(true);
                            return;
                        }
                        // A 99 result, or a device with no reachable network, is handled like a
                        // success but without the confirmation alert: the move is marked as signed
                        // and saved locally, the page closes and the callback runs.
                        if (result.Result == 99 || !Xamarin.Forms.DependencyService.Get<IDeviceSettingsService>().isNetworkReachable())
                        {
                            DetailGeneral.SignatureCaptured = true;
                            _readMove.UpdateMove(DetailGeneral);
                            await _navigator.PopAsync();
                            this.ActionSignSubmit();
                            return;
                        }
                        // Any other failure only shows the server message; the move stays unsigned
                        // and the page stays open so the user can retry.
                        await ShowOkAlert(AppResources.title_activity_send_signature, result.ResultMessage);
                    }
                    else
                    {
                        // The flag is saved before the alert, so the move is already marked if the
                        // user leaves during the alert.
                        DetailGeneral.SignatureCaptured = true;
                        _readMove.UpdateMove(DetailGeneral);

                        // The alert is awaited before the pop, so the confirmation appears over
                        // this page before it closes.
                        await ShowOkAlert(AppResources.title_activity_send_signature, AppResources.lblSendSignatureOk);
                        await _navigator.PopAsync();
                        this.ActionSignSubmit();
                    }

                    bytes = null;
                }
            }
        }



        /// <summary>
        /// Set by whoever opens the page; called after the page is popped, once the signature has
        /// been sent or accepted offline.
        /// </summary>
        public Action ActionSignSubmit { get; set; }

        #endregion



        #region Methods
        /// <summary>
        /// Sets GeofenceTallaVio.isValidScreen to false while this screen is shown, then fills the
        /// display fields from DetailGeneral. DetailGeneral must already be set before the page is
        /// pushed, because LoadComponent reads it without a null check.
        /// </summary>
        public override void OnPushed()
        {
            base.OnPushed();
            GeofenceTallaVio.isValidScreen = false;
            LoadComponent();
            // Three-second toast shown on every push, after the fields are loaded.
            UserDialogs.Instance.Toast(new ToastConfig(AppResources.toast_msg_scroll_down).SetDuration(TimeSpan.FromSeconds(3)));
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // A fresh timer is built on each appearance with ExitPage as its callback;
            // OnDisappearing cancels it, so ticks only matter while the page is visible.
            PageCloseTimer = new Timer(ExitPage, 10000);
        }

        public override void OnDisappearing()
        {
            // The timer is cancelled before the base handler runs, so no ExitPage tick can start
            // after the page has begun to disappear.
            InvalidatePageCloseTimer();
            base.OnDisappearing();
        }

        /// <summary>
        /// Can be called twice: the second call finds the field null and does nothing. ExitPage and
        /// OnDisappearing can both reach it.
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
        /// Rebuilds every display property from DetailGeneral. Several properties are only assigned
        /// when their source value is non-empty, so on a repeated load they keep their earlier
        /// values.
        /// </summary>
        private void LoadComponent()
        {
            #region Load label

            // Today's local date as two-digit month, two-digit day and four-digit year, separated
            // by slashes.
            DateToday = DateTime.Now.ToString("MM/dd/yyyy");

            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentBegin))
            {
                // The begin value is followed by " - " and a line break so that the end value
                // appends on the next line, e.g. "A - \nB".
                AppointmentDates = DetailGeneral.DestinationAppointmentBegin + " - \n";
            }
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentEnd))
            {
                AppointmentDates += DetailGeneral.DestinationAppointmentEnd;
            }


            // "Yes" comes from the localized resources, while "No" is a fixed literal.
            if (DetailGeneral.HazardousMaterial)
            {
                HazardousMaterial = AppResources.lblHazardousYes;
            }
            else
            {
                HazardousMaterial = "No";
            }

            // The returned array is read by position: index 0 and 1 are origin arrival and
            // departure, index 2 and 3 are destination arrival and departure.
            var time = MoveHelper.UpdateTimeArrDep(DetailGeneral);
            TimeArrivalOrig = time[0];
            TimeDepartureOrig = time[1];
            TimeArrivalDest = time[2];
            TimeDepartureDest = time[3];



            ChassisNumber = DetailGeneral.GetChassisNumber();

            // Reset on each load; only the four container type constants below turn it on.
            HasTemperature = false;
            if (!string.IsNullOrEmpty(DetailGeneral.Container_Type))
            {

                if (DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DH)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DR)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_HR)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_RE))
                {
                    HasTemperature = true;
                    // Temperature is built only when both value and unit exist, e.g. "-10" and "F"
                    // give "-10 °F"; otherwise it is blank.
                    if (!(string.IsNullOrEmpty(DetailGeneral.Container_Temp)) && !(string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit)))
                    {
                        Temperature = DetailGeneral.Container_Temp + " °" + DetailGeneral.Container_Temp_Unit;
                    }
                    else
                    {
                        Temperature = "";
                    }
                }
            }
            // EmptyContainerName is written onto the move object itself, not onto a view model
            // property, and is cleared when there is no pool event.
            HasEmptyContainer = DetailGeneral.CheckPoolEvent();

            DetailGeneral.EmptyContainerName = HasEmptyContainer ? DetailGeneral.GetEmptyContainerNumber() : string.Empty;

            // Program and requested type are joined with a space, e.g. "ABC" and "40HC" give "ABC
            // 40HC"; with only a program, the trailing space remains.
            string equipTypeSize = string.Empty;
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentProgramRequested))
            {
                equipTypeSize = DetailGeneral.EquipmentProgramRequested + " ";
            }
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentTypeRequested))
            {
                equipTypeSize = equipTypeSize + DetailGeneral.EquipmentTypeRequested;
            }
            EquipmentRequested = equipTypeSize;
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

            // Load type "C" shows chassis type and size; every other load type shows container
            // type and size.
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

            #region Pickup Notes

            // Each note that contains either note marker contributes the text after its first '-',
            // placed on a new line, e.g. "X-use gate 2" adds a newline and then "use gate 2". A
            // note with no '-' gives IndexOf -1, so Substring(0) keeps the whole note.
            var pickUpNotes = DetailGeneral.FlagCodeNotes;
            // A null or empty array leaves PickupNote as it was.
            if (!(pickUpNotes == null || pickUpNotes.Length <= 0))
            {
                string strPickupNote = string.Empty;
                foreach (var notes in pickUpNotes)
                {
                    if (notes.Contains(ViewConstants.DRIVER_NOTE) || notes.Contains(ViewConstants.NOTE))
                    {
                        strPickupNote = strPickupNote + Environment.NewLine + notes.Substring(notes.IndexOf('-') + 1);
                    }
                }
                PickupNote = strPickupNote;
            }

            #endregion

            // Missing parts become empty, so the commas always stay, e.g. only state "TX" gives ",
            // TX, ".
            OriginInfo = (DetailGeneral?.OriginCity ?? string.Empty) + ", " + (DetailGeneral?.OriginState ?? string.Empty) + ", " + (DetailGeneral?.OriginZipCode ?? string.Empty);
            DestinationInfo = (DetailGeneral?.DestinationCity ?? string.Empty) + ", " + (DetailGeneral?.DestinationState ?? string.Empty) + ", " + (DetailGeneral?.DestinationZipCode ?? string.Empty);
            // The disclaimer text is read from persistent storage under the DISCLAIMER key each
            // time the page loads.
            Disclaimer = _persistentStorageManager.ReadValue<string>(ViewConstants.DISCLAIMER);

            #endregion

        }
        

        /// <summary>
        /// Timer callback. If the last stored GPS reading shows the truck moving, it logs, shows a
        /// toast, waits five seconds, closes the page and cancels the timer. It is async void, so
        /// the timer cannot await it; isTimerBusy is what keeps the runs from overlapping.
        /// </summary>
        private async void ExitPage()
        {
            if (isTimerBusy)
            {
                return;
            }

            isTimerBusy = true;

            //Grab the latest gps data
            var gpsData = ((IGpsRepository)_gpsRepository).FindByKey(ViewConstants.GPS_NAME);
            // Without a stored GPS record, the flag is cleared and the next tick tries again.
            if (gpsData == null)
            {
                isTimerBusy = false;
                return;
            }

            if (GpsHelper.IsTruckMovingWithSpeed(gpsData.SpeedGps, gpsData.TimeStamp))
            {
                _logger.LogInfo(string.Format("Tractor movement detected. Exiting from {0}", this));

                ShowTractorMovementToast();

                // Leaves the toast on screen for five seconds before the page is closed.
                await Task.Delay(TimeSpan.FromSeconds(5));
                
                // The pop is queued on the UI thread and not awaited, so the timer is cancelled
                // right after it is queued rather than after navigation finishes.
                Device.BeginInvokeOnMainThread(async () => {
                    await _navigator.PopAsync();
                });
             
                InvalidatePageCloseTimer();
            }

            isTimerBusy = false;
        }


        #endregion


        /// <summary>
        /// Begin and end appointment text; set only by LoadComponent.
        /// </summary>
        public string AppointmentDates
        {
            get { return _appointmentDates; }
            set
            {
                SetProperty(ref _appointmentDates, value);
            }
        }

        public string HazardousMaterial
        {
            get { return _hazardousMaterial; }
            set
            {
                SetProperty(ref _hazardousMaterial, value);
            }
        }

        public string TimeArrivalOrig
        {
            get { return _timeArrivalOrig; }
            set
            {
                SetProperty(ref _timeArrivalOrig, value);
            }
        }

        public string TimeDepartureOrig
        {
            get { return _timeDepartureOrig; }
            set
            {
                SetProperty(ref _timeDepartureOrig, value);
            }
        }

        public string TimeArrivalDest
        {
            get { return _timeArrivalDest; }
            set
            {
                SetProperty(ref _timeArrivalDest, value);
            }
        }

        public string TimeDepartureDest
        {
            get { return _timeDepartureDest; }
            set
            {
                SetProperty(ref _timeDepartureDest, value);
            }
        }

        public string ChassisNumber
        {
            get { return _chassisNumber; }
            set
            {
                SetProperty(ref _chassisNumber, value);
            }
        }

        /// <summary>
        /// Only meaningful when HasTemperature is true; otherwise it keeps whatever it held before.
        /// </summary>
        public string Temperature
        {
            get { return _temperature; }
            set
            {
                SetProperty(ref _temperature, value);
            }
        }

        public string OriginInfo
        {
            get { return _originInfo; }
            set
            {
                SetProperty(ref _originInfo, value);
            }
        }

        public string DestinationInfo
        {
            get { return _destinationInfo; }
            set
            {
                SetProperty(ref _destinationInfo, value);
            }
        }

        public bool HasTemperature
        {
            get { return _hasTemperature; }
            set
            {
                SetProperty(ref _hasTemperature, value);
            }
        }

        public bool HasEmptyContainer
        {
            get { return _hasEmptyContainer; }
            set
            {
                SetProperty(ref _hasEmptyContainer, value);
            }
        }

        public string EquipmentRequested
        {
            get { return _equipmentRequested; }
            set
            {
                SetProperty(ref _equipmentRequested, value);
            }
        }

        public int EnableParkingLoc
        {
            get { return _enableParkingLoc; }
            set
            {
                SetProperty(ref _enableParkingLoc, value);
            }
        }

        public int IsWeightVisible
        {
            get { return _isWeightVisible; }
            set
            {
                SetProperty(ref _isWeightVisible, value);
            }
        }

        public string EquipmentType
        {
            get { return _equipmentType; }
            set
            {
                SetProperty(ref _equipmentType, value);
            }
        }

        public string EquipmentSize
        {
            get { return _equipmentSize; }
            set
            {
                SetProperty(ref _equipmentSize, value);
            }
        }

        /// <summary>
        /// Driver notes joined by line breaks, which start with a line break whenever at least one
        /// note matched.
        /// </summary>
        public string PickupNote
        {
            get { return _pickupNote; }
            set
            {
                SetProperty(ref _pickupNote, value);
            }
        }


    }
}
