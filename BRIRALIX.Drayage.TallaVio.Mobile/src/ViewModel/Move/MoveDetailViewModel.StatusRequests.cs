/*
 * Sends manual status and equipment updates for the driver's ongoing move to the server.
 * SendUpdateStatusDriver marks the move's current stage as in progress and saves it. It then sends
 * the time in newConfirmationDate and, on success or on an offline-type result, records that time
 * as confirmed for the stage, clears geofence data and may chain a rail billing call.
 * SendAssignChasisAndContainer builds container and chassis information from DetailGeneral and the
 * screen's fields, and SendRailBilling sends stored rail billing details; both return the raw
 * BEResult to the caller. All three run under a loading indicator and read the shared
 * DetailGeneral, which only SendUpdateStatusDriver reloads from _readMove.
 */
#region using directives

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;

#endregion

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region [Methods]        

        /// <summary>
        /// Sends the arrival or departure time for the move's current stage. The stored ongoing
        /// move is reloaded first, so the in-progress status is written onto the current record.
        /// The call's result then decides whether the stage is confirmed locally.
        /// </summary>
        public async Task SendUpdateStatusDriver()
        {
            // The loading scope is disposed when the block exits, including when an awaited call
            // throws.
            using (StartLoading(AppResources.LoadingMessage))
            {
                // userData is refreshed here because the OriginDeparture branch reads IsROUser
                // after the call.
                userData = _userRepository.FindByKey("UserName");
                DetailGeneral = _readMove.GetOnGoingMove();

                // Only the stage being sent is marked in progress. A state outside these four
                // cases changes no status field, but the request is still built and sent.
                switch (DetailGeneral.CurrentState())
                {
                    case Constants.ActivityProcess.OriginArrival:
                        DetailGeneral.StatusEventOA = (int)Constants.AssignedStatus.TimeArrivalInProgress;
                        break;
                    case Constants.ActivityProcess.OriginDeparture:
                        DetailGeneral.StatusEventOD = (int)Constants.AssignedStatus.TimeDepartInProgress;
                        break;
                    case Constants.ActivityProcess.DestinationArrival:
                        DetailGeneral.StatusEventDA = (int)Constants.AssignedStatus.TimeArrivalInProgress;
                        break;
                    case Constants.ActivityProcess.DestinationDeparture:
                        DetailGeneral.StatusEventDD = (int)Constants.AssignedStatus.TimeDepartInProgress;
                        break;
                }

                // Saved before the network call, so the stored move shows the stage in progress
                // while the request is pending. It keeps that status if the result is Error, since
                // that branch saves nothing.
                _readMove.UpdateMove(DetailGeneral);

                string sendingActivityDate = string.Empty;
                string sendingActivityTime = string.Empty;
                // The server gets date and time as separate strings, for example 20240305 and
                // 14:07:09. These use the invariant culture, as does the dwell-time string below.
                sendingActivityDate = newConfirmationDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                sendingActivityTime = newConfirmationDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

                BEOrder order = new BEOrder();

                var task = new SendUpdateStatusOrderTask();
                // FillTaskDefinition fills the common call fields on the task through ref.
                // task.Timezone, used for ActivityTimeZone below, is read after this call.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.Order = order;

                // GetDwellTimeBEOrder builds the order from the move and the confirmation time as
                // month/day/year with hours and minutes. The fields set next overwrite or add to
                // what it returns.
                task.Order = _readMove.GetDwellTimeBEOrder(DetailGeneral, newConfirmationDate.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                task.Order.MoveId = DetailGeneral.MoveId;
                task.Order.ExternalMoveId = DetailGeneral.ExternalMoveId;

                task.Order.ActivityDate = sendingActivityDate;
                task.Order.ActivityTime = sendingActivityTime;
                task.Order.ActivityTimeZone = task.Timezone;
                task.Order.ArriveDepartIndicator = DetailGeneral.GetMoveArrivalDepartureIndicator();
                task.Order.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                task.Order.CustomerSignerName = string.Empty;
                task.Order.Signature = 0;
                task.Order.LateReasonCode = string.Empty;
                // The activity name is looked up from the AD type and the move's activity code.
                // The same move state also gives the two indicators set just above.
                task.ActivityCode = ActivityCode.GetActivityName(CodeUtils.ADType.AD, DetailGeneral.GetActivityCode());
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;

                var result = await TaskManager.Current.TryExecuteOnline<BEResult>(task);

                // Session expiry is handled before the switch, but the switch still runs. Because
                // SessionExpires takes the confirmation path below, the time is still recorded
                // locally.
                if (SessionHelper.SessionExpiryValidator(result))
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("AutoLogin from SendUpdateStatusDriver");
                    HandleSessionExpiry(false);
                }

                // Error shows the server message and leaves the stage in progress. Success,
                // SessionExpires, OfflineService and DeviceNotConected all confirm the time
                // locally, so a time entered without a connection is kept. Any other result shows
                // a generic error.
                switch (result.Result)
                {
                    case Constants.Result.Error:
                        await ShowOkAlert(AppResources.error, result.ResultMessage);
                        break;
                    case Constants.Result.Success:
                    case Constants.Result.SessionExpires:
                    case Constants.Result.OfflineService:
                    case Constants.Result.DeviceNotConected:
                        {
                            // The log tag is the origin/destination indicator followed by the
                            // arrival/departure indicator, then the result code and message.
                            _logger.LogInfo($@"SendUpdateStatusDriver :: {DetailGeneral.GetMoveOriginDestinationIndicator() + DetailGeneral.GetMoveArrivalDepartureIndicator()} :: {result.Result} :: {result.ResultMessage}");

                            // The stored move is reloaded after the call, so the confirmation
                            // fields below are written onto the current stored record rather than
                            // onto the copy built before sending.
                            DetailGeneral = _readMove.GetOnGoingMove();
                            // The confirmation time is kept under a shared storage key, apart from
                            // the move record.
                            _persistentStorageManager.AddValue("ShareSaveDateHour", newConfirmationDate);

                            // An empty origin geofence array becomes null. A non-empty one is left
                            // for the OriginArrival branch, where clearing it also raises the
                            // alert.
                            if (DetailGeneral.GeofenceDataOriginXY != null && DetailGeneral.GeofenceDataOriginXY.Length ==  0)
                            {
                                DetailGeneral.GeofenceDataOriginXY = null;
                            }

                            bool outDetentionGeofence = false;
                            bool sendRailBilling = false;

                            // CurrentState is evaluated again on the reloaded move. Each branch
                            // stores the time in two fields, marks the stage confirmed and
                            // complete, and clears its requested flag.
                            switch (DetailGeneral.CurrentState())
                            {
                                case Constants.ActivityProcess.OriginArrival:
                                    DetailGeneral.OriginArrivalDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.TimeArrivalOrig = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.ArrivalOrigConfirmed = true;
                                    DetailGeneral.ArrivalOrigType = (int)Constants.AssignedStatus.TimeArrivalComplete;
                                    DetailGeneral.OriginArrivalTimeRequested = false;
                                    // A non-empty origin geofence is dropped once arrival is
                                    // confirmed, and the flag shows the information alert after
                                    // the move is saved.
                                    if (DetailGeneral.GeofenceDataOriginXY != null && DetailGeneral.GeofenceDataOriginXY.Length > 0)
                                    {
                                        DetailGeneral.GeofenceDataOriginXY = null;
                                        outDetentionGeofence = true;
                                    }
                                    break;
                                case Constants.ActivityProcess.OriginDeparture:
                                    DetailGeneral.OriginDepartureDateCopy= newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.TimeDepartureOrig = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.DepartureOrigConfirmed = true;
                                    DetailGeneral.DepartureOrigType = (int)Constants.AssignedStatus.TimeDepartComplete;
                                    DetailGeneral.OriginDepartTimeRequested = false;
                                    // Both departure branches hide the detention signature. The
                                    // arrival branches leave it as it is.
                                    DetailGeneral.IsDetentioneSignatureVisible = false;

                                    // Rail billing is chained only for RO users who have saved a
                                    // rail billing entry (EnterRailBillingSaved equal to 1) and
                                    // whose stored details are found.
                                    var sendRailBillingDetails = _sendRailBillingRepository.FetchRailBillingDetails(DetailGeneral);
                                    if (userData.IsROUser && DetailGeneral.EnterRailBillingSaved == 1 && sendRailBillingDetails != null)
                                    {
                                        sendRailBilling = true;
                                    }
                                    break;
                                case Constants.ActivityProcess.DestinationArrival:
                                    DetailGeneral.DestinationArrivalDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.TimeArrivalDest = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.ArrivalDestConfirmed = true;
                                    DetailGeneral.ArrivalDestType = (int)Constants.AssignedStatus.TimeArrivalComplete;
                                    DetailGeneral.DestinationArrivalTimeRequested = false;
                                    // This is the same rule as origin arrival, applied to the
                                    // destination geofence.
                                    if (DetailGeneral.GeofenceDataDestinationXY != null && DetailGeneral.GeofenceDataDestinationXY.Length > 0)
                                    {
                                        DetailGeneral.GeofenceDataDestinationXY = null;
                                        outDetentionGeofence = true;
                                    }
                                    break;
                                case Constants.ActivityProcess.DestinationDeparture:
                                    DetailGeneral.DestinationDepartureDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.TimeDepartureDest = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                                    DetailGeneral.DepartureDestConfirmed = true;
                                    DetailGeneral.DepartureDestType = (int)Constants.AssignedStatus.TimeDepartComplete;
                                    DetailGeneral.DestinationEndTimeRequested = false;
                                    DetailGeneral.IsDetentioneSignatureVisible = false;
                                    // The external id of the last manually finished move is kept
                                    // in storage when the destination departure is confirmed.
                                    _persistentStorageManager.AddValue("LAST FINISHED MANUAL MOVEID", DetailGeneral.ExternalMoveId);
                                    break;
                            }

                            // The confirmation is saved before the alert or the rail billing call
                            // is awaited, so it is stored whatever those steps do.
                            _readMove.UpdateMove(DetailGeneral);

                            if (outDetentionGeofence)
                            {
                                await ShowOkAlert(AppResources.titleInfo, AppResources.MoveWithoutDepartureGeofence);
                            }
                            if (sendRailBilling)
                            {
                                // The result of the rail billing call is not examined here.
                                await SendAdditionalInformationWS();
                            }

                            // changeTime is set before ActionCompletedADManual runs, so that
                            // method sees the updated flag.
                            changeTime = true;
                            ActionCompletedADManual();
                            break;
                        }
                    default:
                        await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the move's container and chassis details with activity code ACAC and returns the
        /// server result without handling it, so callers must check Result. It uses DetailGeneral
        /// as already loaded and does not reload it from storage.
        /// </summary>
        public async Task<BEResult> SendAssignChasisAndContainer()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                // Size and type come from the move first. Only when both are empty and a
                // size-and-type code is selected are they looked up in ContainerSTList. For
                // example, a move with a size but no type keeps its size, and the selection is
                // ignored.
                var containerSize = string.IsNullOrEmpty(DetailGeneral.Container_Size) ? string.Empty : DetailGeneral.Container_Size;
                var containerType = string.IsNullOrEmpty(DetailGeneral.Container_Type) ? string.Empty : DetailGeneral.Container_Type;
                if (string.IsNullOrEmpty(containerSize) && string.IsNullOrEmpty(containerType) && !string.IsNullOrEmpty(SelectedContainerST))
                {
                    containerSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    containerType = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                }

                var chassisSize = string.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? string.Empty : DetailGeneral.Chassis_Size;
                var chassisType = string.IsNullOrEmpty(DetailGeneral.Chassis_Type) ? string.Empty : DetailGeneral.Chassis_Type;
                // Chassis size and type follow the same rule, using ChassisSTList and
                // SelectedChassisST.
                if (string.IsNullOrEmpty(chassisSize) && string.IsNullOrEmpty(chassisType) && !string.IsNullOrEmpty(SelectedChassisST))
                {
                    chassisSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                    chassisType = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                }

                // For load types C and CHOW, the container number, size and type are cleared, so
                // no container data is sent. The chassis values are kept.
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    ContainerNumber = containerSize = containerType = string.Empty;
                }

                userData = _userRepository.FindByKey("UserName");
                _logger.LogInfo($@"SendRailBilling from ManualADVM with Container {ContainerNumber}, S&T {containerSize},{containerType} and Chassis {ChassisNumber} , S&T{chassisSize}, {chassisType}");

                var task = new AssignChasisAndContainer();

                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.ActivityCode = "ACAC";
                var info = new BEAdditionalInformation();
                info.MoveId = DetailGeneral.MoveId;
                info.ExternalMoveId = DetailGeneral.ExternalMoveId;
                info.ContainerNumber = ContainerNumber;
                // When IsTrailer holds for the container type and number, the chassis number, type
                // and size are all sent empty.
                info.ChassisNumberComplete = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : ChassisNumber;
                // This runs after both numbers are assigned and is given the resolved container
                // type.
                info.ParseContainerChassisNumber(containerType);
                info.Container_Seq = DetailGeneral.Container_Seq;
                info.Container_Type = containerType;
                info.Container_Size = containerSize;
                info.Chassis_Seq = DetailGeneral.Chassis_Seq;
                info.Chassis_Type = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : chassisType;
                info.Chassis_Size = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : chassisSize;
                info.Weight = DetailGeneral.Weight;

                info.SealNumbers = SealNumber;
                // Shipment fields not collected on this screen are sent as fixed "0" or empty
                // values.
                info.ShipmentId = "0";
                info.ShipmentProId = int.Parse("0");
                info.CommodityDescription = "0";
                info.ParkingLocation = "0";
                info.PieceCount = 0;
                info.PieceCountUnits = "0";
                info.ShipmentValue = "0";
                info.ShipmentValueCurrency = "0";
                info.PieceTypeCode = "";
                info.CommodityCode = "";
                info.HazardousMaterialFlag = "";
                info.BolNumber = "";
                // For RO users, temperature and unit are sent only when the container type is a
                // reefer. For other users, the screen's values are always sent.
                info.Container_Temp = userData.IsROUser && !MoveHelper.IsContainerReefer(containerType) ? string.Empty : Temperature;
                info.Container_Temp_Unit = userData.IsROUser && !MoveHelper.IsContainerReefer(containerType) ? string.Empty : TemperatureUnit;
                // The damage flags are sent as null.
                info.Container_Damaged = null;
                info.Chassis_Damaged = null;
                task.AdditionalInformation = info;
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;

                var result = await TaskManager.Current.TryExecuteOnline<BEResult>(task);

                return result;
            }
        }


        /// <summary>
        /// Sends the stored rail billing details with activity code SRB. It returns null without
        /// any server call when no details are stored, so callers must check for null as well as
        /// Result.
        /// </summary>
        public async Task<BEResult> SendRailBilling()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var additionalInformation = _sendRailBillingRepository.FetchRailBillingDetails(DetailGeneral);
                if (additionalInformation == null)
                {
                    return null;
                }
                var task = new SendRailBillingTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.ActivityCode = "SRB";

                // The fetched record is sent as it is stored; nothing on it is changed here.
                task.AdditionalInformation = additionalInformation;

                task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                return await TaskManager.Current.TryExecuteOnline<BEResult>(task);
            }
        }
        #endregion
    }
}
