/*
 * Decides what a driver must supply before a move event can go ahead, and sends container, chassis
 * and empty-container updates. IsRequiredEvents runs ordered checks on DetailGeneral and hands
 * control to one of four caller-supplied navigation delegates. When locally stored values can fill
 * a gap, it calls EquipmentUpdate or EmptyContainerUpdate instead of opening a screen. Each send
 * method shows a GPS alert and stops if GPS is off, checks for session expiry, and routes the
 * response through HandleResult. On success it splits the typed numbers into prefix, number and
 * check-digit fields on DetailGeneral and saves the move through _readMove. The file also holds
 * the one-minute confirmation throttle and the distance and geofence tests.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using TELDEVIA.Xamarin.Forms.Mvvm;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region Public Methods

        /// <summary>
        /// Checks run in a fixed order and each branch returns, so at most one delegate runs per
        /// call. gotoAD is the fallback once nothing else is required.
        /// </summary>
        private async Task IsRequiredEvents(Func<Task> goToContainerChassis, Func<Task> goToRailBilling, Func<Task> goToEmptyContainer, Func<Task> gotoAD)
        {
            // Moves whose state is below 1001 skip every check and go straight to gotoAD.
            if (DetailGeneral.CurrentState() < 1001)
            {
                await gotoAD();
                return;
            }

            // In a pool event, only the empty container matters. A stored empty container goes to
            // gotoAD. A locally kept one is sent without opening a screen. Otherwise the
            // empty-container screen opens.
            if (DetailGeneral.CheckPoolEvent())
            {
                string emptyContainerNumber = DetailGeneral.GetEmptyContainerNumber();

                if (string.IsNullOrEmpty(emptyContainerNumber))
                {
                    if (!string.IsNullOrEmpty(DetailGeneral.LocalEmptyContainer))
                    {
                        emptyContainerNumber = DetailGeneral.GetLocalEmptyContainerNumber();
                        // EmptyContainerUpdate reads the EmptyContainerNumber property, so it must
                        // be set before the call.
                        EmptyContainerNumber = emptyContainerNumber;
                        await EmptyContainerUpdate();
                    }
                    else
                    {
                        await goToEmptyContainer();
                    }
                }
                else
                {
                    await gotoAD();
                }
                return;
            }

            // Rail billing is asked for only when it is required and has not been saved yet.
            if (DetailGeneral.EnterRailBillingSaved == 0 && DetailGeneral.CurrentState() >= 1001 && DetailGeneral.RequiresRailBilling)
            {
                // A zero Container_Seq blocks rail billing with an error alert. Read-only users
                // (IsROUser) get their own wording of that message.
                if (DetailGeneral.Container_Seq != 0)
                {
                    bool succesNetwork = await ShowYesNoAlert(AppResources.error, AppResources.billingInfoNeeded);

                    if (succesNetwork)
                    {
                        await goToRailBilling();
                    }
                    else
                    {
                        // When the driver declines, nothing runs, so the shared busy flag is
                        // cleared here. Otherwise it would stay set.
                        MoveHelper.IsEventBusy = false;
                        _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                    }
                }
                else

                {
                    userData = _userRepository.FindByKey("UserName");
                    await ShowOkAlert(AppResources.error, userData.IsROUser == true ? AppResources.ro_send_additional_error_container_seq :
                        AppResources.send_additional_error_container_seq);
                }
                return;
            }

            // Equipment checks apply to every load type except "B" and "BT". Those fall through to
            // gotoAD.
            if (DetailGeneral.LoadType != "B" && DetailGeneral.LoadType != "BT")
            {
                string containerNumber = DetailGeneral.GetContainerNumber();
                string chassisNumber = DetailGeneral.GetChassisNumber();
                string localContainerSize = DetailGeneral.GetLocalContainerSize();
                string localContainerType = DetailGeneral.GetLocalContainerType();

                bool blnLocalContainer = false;
                bool blnLocalChassis = false;

                // Check that we have a container
                if (!string.IsNullOrEmpty(containerNumber))
                {
                    blnLocalContainer = true;
                }

                // Check that we have a chassis
                if (!string.IsNullOrEmpty(chassisNumber))
                {
                    blnLocalChassis = true;
                }
                else if (!string.IsNullOrEmpty(localContainerSize) && !string.IsNullOrEmpty(localContainerType))
                {
                    // Check if the chassis is not required
                    if ((localContainerSize == "53" && localContainerType == "TR")
                        || localContainerType == "TRL")
                    {
                        blnLocalChassis = true;
                    }
                    else
                    {
                        blnLocalChassis = false;
                    }
                }
                else
                {
                    blnLocalChassis = false;
                }

                bool errorContainerChassis = false;
                // "C" and "CHOW" loads need only a chassis. "L", "LD", "E" and "MT" need both
                // container and chassis. Other load types start with no error and are checked only
                // for temperature and seal.
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    errorContainerChassis = !blnLocalChassis;
                    userData = _userRepository.FindByKey("UserName");
                    string errorMsg = userData.IsROUser == false ? AppResources.chassisRequired : AppResources.ro_chassisRequired;
                }
                else if (DetailGeneral.LoadType == "L" || DetailGeneral.LoadType == "LD"
                  || DetailGeneral.LoadType == "E" || DetailGeneral.LoadType == "MT")
                {
                    errorContainerChassis = (!blnLocalContainer || !blnLocalChassis);
                    userData = _userRepository.FindByKey("UserName");
                    string errorMsg = userData.IsROUser == false ? AppResources.containerChassisNumberRequired : AppResources.ro_containerChassisNumberRequired;
                }

                // If there isn't any error check for tempeture & tempeture unit
                if (errorContainerChassis == false && !string.IsNullOrEmpty(localContainerType))
                {
                    errorContainerChassis = (localContainerType.Equals(ViewConstants.CONTAINER_TYPE_DH) || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_DR)
                        || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_HR) || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_RE)
                        || localContainerType.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR) || localContainerType.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_R96))
                        && (string.IsNullOrEmpty(DetailGeneral.Container_Temp) || string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit));
                }

                // Check for seal number //CST-291
                if(errorContainerChassis == false && (DetailGeneral.LoadType == "LD")) {
                    errorContainerChassis = string.IsNullOrEmpty(DetailGeneral.SealNumbers);
                }

                if (errorContainerChassis)
                {
                    // Recovery tries locally kept values before opening a screen. Any load type
                    // other than "C", including "CHOW", needs both a container and a chassis from
                    // either the local fields or the checks above.
                    if (DetailGeneral.LoadType != "C" && (!string.IsNullOrEmpty(DetailGeneral.LocalContainerNumber) || blnLocalContainer == true) &&
                        (!string.IsNullOrEmpty(DetailGeneral.LocalChassisNumber) || blnLocalChassis == true))
                    {
                        ContainerNumber = DetailGeneral.GetLocalContainerNumber();
                        ChassisNumber = DetailGeneral.GetLocalChassisNumber();
                        // The local seal number is written to both SealNumbers and SealNumber.
                        // EquipmentUpdate later saves SealNumber.
                        SealNumbers = SealNumber = DetailGeneral.GetLocalSealNumber();

                        // Validate tempeture settings
                        if (localContainerType.Equals(ViewConstants.CONTAINER_TYPE_DH) || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_DR)
                        || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_HR) || localContainerType.Equals(ViewConstants.CONTAINER_TYPE_RE))
                        {
                            if (!string.IsNullOrEmpty(DetailGeneral.LocalTemperature) && !string.IsNullOrEmpty(DetailGeneral.LocalTemperatureUnit))
                            {
                                Temperature = DetailGeneral.LocalTemperature;
                                TemperatureUnit = DetailGeneral.LocalTemperatureUnit;
                                // A failed update returns without navigating. The alert comes from
                                // EquipmentUpdate's failure path.
                                if (!(await EquipmentUpdate()))
                                    return;
                            }
                            else
                            {
                                await goToContainerChassis();
                                return;
                            }
                        }
                        else
                        {
                            if (!(await EquipmentUpdate()))
                                return;
                        }
                    }
                    else if (DetailGeneral.LoadType == "C" && !string.IsNullOrEmpty(DetailGeneral.LocalChassisNumber))
                    {
                        ContainerNumber = string.Empty;
                        ChassisNumber = DetailGeneral.GetLocalChassisNumber();
                        if (!(await EquipmentUpdate()))
                            return;
                    }
                    else
                    {
                        await goToContainerChassis();
                        return;
                    }
                }

                // CST-285
                if (DetailGeneral.CurrentState() == 1003 && DetailGeneral.ContainerChassisDamageRequested == 0 && DetailGeneral.IsDamageStatusMandatory)
                {
                    await goToContainerChassis();
                    return;
                }
            }

            await gotoAD();
        }

        /// <summary>
        /// Sends the container, chassis, seal and temperature held in this view model's properties.
        /// It returns the flag that the success callback sets, so false means a GPS block, a failed
        /// send, or a callback that has not yet reported success.
        /// </summary>
        public async Task<bool> EquipmentUpdate()
        {
            bool isUpdateSuccess = false;
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                return false;
            }
            
            _appseeService.RecordScreenAction($"Equipment Update : {DetailGeneral.MoveId.ToString()}: SEND_RAILBILLING_ACTION");

            BEResult respRailbilling = await SendAssignChasisAndContainer();
            var resp = respRailbilling;
            // On session expiry this starts the auto-login handling, but execution still continues
            // into HandleResult with the same response.
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from Equipment Update from MoveDetail");
                HandleSessionExpiry(true);
            }

            bool existContainer = false;
            bool existChassis = false;

            // existContainer and existChassis capture what the move held before the send. Only the
            // missing pieces are rewritten on success.
            string objChassisNumber = DetailGeneral.GetChassisNumber();
            if (!string.IsNullOrEmpty(DetailGeneral.GetContainerNumber()))
            {
                existContainer = true;
            }

            if (!string.IsNullOrEmpty(objChassisNumber))
            {
                existChassis = true;
            }

            HandleResult(resp,
            () => //OnSuccess
            {
                Logger.Current.LogInfo("Equipment Update from MoveDetail success");

                // Update the Move container
                if (!existContainer || AddedCheckDigit())
                {
                    // Longer than nine characters means the first four are the prefix and the next
                    // six the number. The 11th character, if present, is the check digit. For
                    // "ABCU1234567": "ABCU", "123456", "7". Characters past the 11th are dropped.
                    if (ContainerNumber?.Length > 9)
                    {
                        DetailGeneral.UnitPrefix = ContainerNumber.Substring(0, 4);
                        DetailGeneral.UnitNumber = ContainerNumber.Substring(4, 6);

                        if (ContainerNumber?.Length == 11) {
                            DetailGeneral.CheckDigit = ContainerNumber.Substring(10, 1);
                        }
                        else {
                            DetailGeneral.CheckDigit = "";
                        }
                    }
                    else if (string.IsNullOrEmpty(ContainerNumber))
                    {
                        DetailGeneral.UnitPrefix = "";
                        DetailGeneral.UnitNumber = "";
                        DetailGeneral.CheckDigit = "";
                    }
                    else
                    {
                        // Non-empty values of nine characters or fewer are split by the helper,
                        // and no check digit is kept.
                        string[] values = ContainerChassisHelper.GetContainerChassisValues(ContainerNumber);
                        DetailGeneral.UnitPrefix = values[0];
                        DetailGeneral.UnitNumber = values[1];
                        DetailGeneral.CheckDigit = "";
                    }
                    DetailGeneral.ContainerNumber = ContainerNumber;
                    UpdateContainerST(DetailGeneral);
                }

                // Update the Move chassis
                if (!existChassis)
                {
                    // If the fourth character is a letter, the prefix is four characters,
                    // otherwise three. "ABCD12345" gives "ABCD" and "12345", while "ABC12345"
                    // gives "ABC" and "12345".
                    if (ChassisNumber?.Length > 4)
                    {
                        if (ChassisNumber.Substring(3, 1).ToCharArray().All(Char.IsLetter))
                        {
                            DetailGeneral.ChassisPrefix = ChassisNumber.Substring(0, 4);
                            DetailGeneral.ChassisNumber = ChassisNumber.Substring(4);
                        }
                        else
                        {
                            DetailGeneral.ChassisPrefix = ChassisNumber.Substring(0, 3);
                            DetailGeneral.ChassisNumber = ChassisNumber.Substring(3);
                        }

                    }
                    else if (string.IsNullOrEmpty(ChassisNumber))
                    {
                        DetailGeneral.ChassisPrefix = "";
                        DetailGeneral.ChassisNumber = "";
                    }
                    else
                    {
                        string[] values = ContainerChassisHelper.GetContainerChassisValues(ChassisNumber);
                        DetailGeneral.ChassisPrefix = values[0];
                        DetailGeneral.ChassisNumber = values[1];
                    }

                    UpdateChassisST(DetailGeneral);
                }

                // Seal and temperature are written on every success, whether or not container or
                // chassis changed.
                DetailGeneral.SealNumbers = SealNumber;
                DetailGeneral.IsSealNumberSubmitted = true;
                DetailGeneral.Container_Temp = Temperature;
                DetailGeneral.Container_Temp_Unit = TemperatureUnit;
                DetailGeneral.ContainerChassisRequested = 1;
                // Local fields are cleared only after the server accepts the update, so a failed
                // send leaves them for the recovery path in IsRequiredEvents.
                DetailGeneral.LocalChassisNumber = DetailGeneral.LocalContainerNumber = DetailGeneral.LocalContainerSize =
                    DetailGeneral.LocalContainerType = DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType =
                    DetailGeneral.LocalTemperature = DetailGeneral.LocalTemperatureUnit = DetailGeneral.LocalSealNumber = string.Empty;
                _readMove.UpdateMove(DetailGeneral);
                isUpdateSuccess = true;
                return;
            },
            async () => //OnFailure
            {
                Logger.Current.LogInfo("Equipment Update from MoveDetail failure");
                isUpdateSuccess = false;

                // A plain Failure status shows the generic error. Any other failing status shows
                // the server's message, or an empty message if it has none.
                switch (resp.Result)
                {
                    case (int)StatusCode.Failure:
                        await ShowOkAlert(AppResources.error, AppResources.general_error);
                        break;
                    default:
                        await ShowOkAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage)? resp.ResultMessage : String.Empty);
                        break;
                }

                return;
            });

            Logger.Current.LogInfo("Equipment Update from MoveDetail end");

            return isUpdateSuccess;
        }

        /// <summary>
        /// Adds a check digit to a 10-character ContainerNumber in place. It returns true only when
        /// it changed the value. Empty values, other lengths and invalid formats are left alone.
        /// </summary>
        private bool AddedCheckDigit()
        {
            //Verify is not previous CheckDigit
            if (string.IsNullOrEmpty(ContainerNumber))
                return false;

            if (ContainerNumber.Length != 10)
                return false;

            if (!ContainerChassisHelper.ValidFormatContainer(ContainerNumber))
                return false;

            string localContainerSize = DetailGeneral.GetLocalContainerSize();
            string localContainerType = DetailGeneral.GetLocalContainerType();

            // Only sizes "20", "40" and "45", or size "53" with type "110", get the digit.
            // CodeUtils computes it from the 10 characters, and it is appended as text.
            if (localContainerSize == "20" || localContainerSize == "40" ||
                localContainerSize == "45" || (localContainerType.Equals("110") && localContainerSize.Equals("53"))
                )
            {
                int checkDigit = CodeUtils.CalculateCheckDigit(ContainerNumber.Substring(0, 10));
                ContainerNumber = string.Format("{0}{1}", ContainerNumber, checkDigit);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends EmptyContainerNumber for validation. It returns no result, and a failing response
        /// shows no alert.
        /// </summary>
        public async Task EmptyContainerUpdate()
        {
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                return;
            }
         
            _appseeService.RecordScreenAction($"Empty Container Update : {DetailGeneral.MoveId.ToString()}: SEND_EMPTYCONTAINER_ACTION");

            BEResult respEmptyContainer = await EquipmentValidation();
            var resp = respEmptyContainer;
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from Empty Container Update");
                HandleSessionExpiry(true);
            }

            HandleResult(resp,
            async () => //OnSuccess
            {
                // Uses the same split as the container in EquipmentUpdate. Four-character prefix,
                // six-character number and an optional 11th-character check digit for longer
                // values; the helper handles shorter ones.
                if (EmptyContainerNumber?.Length > 9)
                {
                    DetailGeneral.EmptyContainerPrefix = EmptyContainerNumber.Substring(0, 4);
                    DetailGeneral.EmptyContainerNumber = EmptyContainerNumber.Substring(4, 6);

                    if (EmptyContainerNumber?.Length == 11) {
                        DetailGeneral.EmptyContainerCheckDigit = EmptyContainerNumber.Substring(10, 1);
                    }
                    else {
                        DetailGeneral.EmptyContainerCheckDigit = "";
                    }
                }
                else if (string.IsNullOrEmpty(EmptyContainerNumber))
                {
                    DetailGeneral.EmptyContainerPrefix = "";
                    DetailGeneral.EmptyContainerNumber = "";
                    DetailGeneral.EmptyContainerCheckDigit = "";
                }
                else
                {
                    string[] values = ContainerChassisHelper.GetContainerChassisValues(EmptyContainerNumber);
                    DetailGeneral.EmptyContainerPrefix = values[0];
                    DetailGeneral.EmptyContainerNumber = values[1];
                    DetailGeneral.EmptyContainerCheckDigit = "";
                }
                DetailGeneral.EmptyContainerRequested = 1;
                // EmptyContainerName is rebuilt from the fields just stored, and the local value
                // is cleared so the pool check no longer resends it.
                DetailGeneral.EmptyContainerName = DetailGeneral.GetEmptyContainerNumber();
                DetailGeneral.LocalEmptyContainer = string.Empty;
                _readMove.UpdateMove(DetailGeneral);

                // The driver status update is sent only after the move has been saved with the new
                // empty container.
                await SendUpdateStatusDriver();
                return;
            },
            () => //OnFailure
            {
                return;
            });
        }

        /// <summary>
        /// Runs action only if at least one minute has passed since the stored "ShareSaveDateHour"
        /// value. Callers read changeTime afterwards to learn whether the action was blocked.
        /// </summary>
        private async Task IsTimeToRunService(Func<Task> action)
        {
            changeTime = false;
            DateTime firstConfirmationDate = _persistentStorageManager.ReadValue<DateTime>("ShareSaveDateHour");
            // The stored time is converted to local before it is compared with
            // newConfirmationDate.
            firstConfirmationDate = firstConfirmationDate.ToLocalTime();

            // With 10:00:00 stored and 10:00:40 new, the gap is about 0.67 minutes, so the event
            // is blocked. A new time earlier than the stored one gives a negative gap and is
            // blocked too.
            if ((newConfirmationDate - firstConfirmationDate).TotalMinutes < 1)
            {
                await ShowOkAlert(AppResources.lastDateConfirmation_title, AppResources.MustWaitOneMinute);
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                changeTime = true;
                return;
            }

            await action();
            return;
        }

        /// <summary>
        /// Returns true when the device's last stored GPS fix lies farther from the move's current
        /// origin or destination than the stored threshold.
        /// </summary>
        bool IsOutsideThresholdKM()
        {
            double latitudeLocation = 0;
            double longitudeLocation = 0;

            // Only "Origin" and "Destination" choose coordinates. Any other value, or a missing
            // latitude or longitude, leaves both at zero.
            switch (DetailGeneral.GetMoveOriginDestinationString())
            {
                case "Origin":
                    if (DetailGeneral.OriginLatitude.HasValue)
                        if (DetailGeneral.OriginLongitude.HasValue)
                        {
                            latitudeLocation = (double)DetailGeneral.OriginLatitude.Value;
                            longitudeLocation = (double)DetailGeneral.OriginLongitude.Value;
                        }
                    break;
                case "Destination":
                    if (DetailGeneral.DestinationLatitude.HasValue)
                        if (DetailGeneral.DestinationLongitude.HasValue)
                        {
                            latitudeLocation = (double)DetailGeneral.DestinationLatitude.Value;
                            longitudeLocation = (double)DetailGeneral.DestinationLongitude.Value;
                        }
                    break;
            }

            // A zero coordinate counts as unknown, so the check returns false and never blocks an
            // event.
            if (latitudeLocation == 0 || longitudeLocation == 0)
                return false;

            double latitudeGPS = 0;
            double longitudeGPS = 0;
            BEGps objGPS = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            if (objGPS != null)
            {
                latitudeGPS = objGPS.LatitudeGps;
                longitudeGPS = objGPS.LongitudeGps;
            }

            if (latitudeGPS == 0 || longitudeGPS == 0)
                return false;

            EventValidationDistanceInKM = _persistentStorageManager.ReadValue<double>("DistanceThreshold");
            // GetDistance returns meters and is divided by 1000 to compare in kilometers. With
            // 2500 m and a threshold of 2, 2.5 > 2 returns true.
            if (Math.Abs(GetDistance(latitudeLocation, longitudeLocation, latitudeGPS, longitudeGPS) / 1000) > EventValidationDistanceInKM)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The coordinate type computes the great-circle distance between the two points, in
        /// meters.
        /// </summary>
        public double GetDistance(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            var firstCoordinate = new GeoCoordinatePortable.GeoCoordinate(latitude1, longitude1);
            var secondCoordinate = new GeoCoordinatePortable.GeoCoordinate(latitude2, longitude2);

            return firstCoordinate.GetDistanceTo(secondCoordinate);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Sends the rail billing data. Locally stored rail billing info for this move is removed
        /// only on success, so a failed send keeps it.
        /// </summary>
        private async Task SendAdditionalInformationWS()
        {
            BEResult respRailbilling = await SendRailBilling();

            var resp = respRailbilling;
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from MoveDetailViewModel::SendAdditionalInformationWS");
                HandleSessionExpiry(true);
            }

            HandleResult(resp,
            () => //OnSuccess
            {
                _logger.LogInfo($"Successfully sent rail billing info for {DetailGeneral.ExternalMoveId}");
                _sendRailBillingRepository.RemoveRailBillInfo(DetailGeneral);

                return;
            },
            async () => //OnFailure
            {
                // Failures are logged with status and message before the same alert rules as
                // EquipmentUpdate are applied.
                _logger.LogInfo($"Sending rail billing info for {DetailGeneral.ExternalMoveId} failed. " +
                    $"ERROR::{resp.Result} : {resp.ResultMessage}");
                switch (resp.Result)
                {
                    case (int)StatusCode.Failure:
                        await ShowOkAlert(AppResources.error, AppResources.general_error);
                        break;
                    default:
                        await ShowOkAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : String.Empty);
                        break;
                }

                return;
            });
        }

        /// <summary>
        /// A site counts as geofenced only when its geofence data exists and has a length above 2.
        /// Unknown site names return false.
        /// </summary>
        private bool IsSiteGeofenced(string site)
        {
            bool hasGeofence = false; //in case we have a geofence

            switch (site)
            {
                case "Origin":
                    hasGeofence = DetailGeneral.GeofenceDataOriginXY != null ? DetailGeneral.GeofenceDataOriginXY.Length > 2 : false;
                    break;
                case "Destination":
                    hasGeofence = DetailGeneral.GeofenceDataDestinationXY != null ? DetailGeneral.GeofenceDataDestinationXY.Length > 2 : false;
                    break;

                default:
                    break;
            }
            return hasGeofence;
        }
        #endregion
    }
}
