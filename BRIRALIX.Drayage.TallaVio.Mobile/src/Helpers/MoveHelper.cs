/*
 * Helpers for the ongoing move. UpdateCurrentMove carries the device-side fields of a move over
 * onto a newly supplied copy, and UpdateTimeArrDep turns the four arrival and departure times into
 * display strings. Smaller helpers pick an event time, format dates and classify container types.
 * Static flags (IsEventBusy, IsStartActionInProgress, IsPopupOpen) hold state that any caller can
 * set and read. The first two setters serialize writes through one shared lock, while their
 * getters and IsPopupOpen go without it. The methods keep no state of their own and need no call
 * order.
 */
using System;
using System.Globalization;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public class MoveHelper
    {
        /// <summary>
        /// Static, so one flag is shared by every caller in the process; writes take _lock, reads
        /// go straight to the backing field.
        /// </summary>
        public static bool IsEventBusy
        {
            get
            {
                return isEventBusy;
            }
            set
            {
                lock (_lock)
                {
                    isEventBusy = value;
                }
            }
        }

        /// <summary>
        /// Single lock object guarding writes to both isEventBusy and isStartActionInProgress, so a
        /// set on one flag waits behind a set on the other.
        /// </summary>
        private static volatile object _lock = new object();

        private static bool isEventBusy = false;

        private static bool isStartActionInProgress = false;    // check start popup is open or not

        public static bool IsPopupOpen { get; set; }            // check popup is open in process start or pause process

        public static bool IsStartActionInProgress
        {
            get
            {
                return isStartActionInProgress;
            }
            set
            {
                lock (_lock)
                {
                    isStartActionInProgress = value;
                }
            }
        }

        #region Public Methods
        /// <summary>
        /// Method used to update current move.
        /// </summary>
        /// <param name="onGoingTemp">On going temporary.</param>
        /// <param name="onGoingNew">On going new.</param>
        /// <returns></returns>
        public static BEMoveDetail UpdateCurrentMove(BEMoveDetail onGoingTemp, BEMoveDetail onGoingNew)
        {
            // CurrentState runs before any copying, so anything it sets on the fields copied below
            // is replaced by the values from onGoingTemp, and MoveStatus likewise ends as "S"
            // whatever it sets.
            onGoingNew.CurrentState();

            //added next line for start movement
            onGoingNew.MoveStatus = "S";
            // updated the move index for current move
            onGoingNew.MoveIndex = onGoingTemp.MoveIndex;
            // updated the movement are the last move  for current move
            onGoingNew.LastMove = onGoingTemp.LastMove;
            // Everything confirmed or entered locally is taken from onGoingTemp: confirmations and
            // their types, the four status events, container and chassis data, damage and billing
            // flags, route choice, pause, signature and geofence presence. Those values therefore
            // survive replacing the move with onGoingNew. Both arguments must be non-null, and
            // onGoingTemp is only read.
            onGoingNew.ArrivalOrigConfirmed = onGoingTemp.ArrivalOrigConfirmed;
            onGoingNew.DepartureOrigConfirmed = onGoingTemp.DepartureOrigConfirmed;
            onGoingNew.ArrivalDestConfirmed = onGoingTemp.ArrivalDestConfirmed;
            onGoingNew.DepartureDestConfirmed = onGoingTemp.DepartureDestConfirmed;
            onGoingNew.ArrivalOrigType = onGoingTemp.ArrivalOrigType;
            onGoingNew.DepartureOrigType = onGoingTemp.DepartureOrigType;
            onGoingNew.ArrivalDestType = onGoingTemp.ArrivalDestType;
            onGoingNew.DepartureDestType = onGoingTemp.DepartureDestType;
            onGoingNew.StatusEventOA = onGoingTemp.StatusEventOA;
            onGoingNew.StatusEventOD = onGoingTemp.StatusEventOD;
            onGoingNew.StatusEventDA = onGoingTemp.StatusEventDA;
            onGoingNew.StatusEventDD = onGoingTemp.StatusEventDD;
            onGoingNew.ContainerNumber = onGoingTemp.ContainerNumber;
            onGoingNew.ChassisNumber = onGoingTemp.ChassisNumber;
            onGoingNew.LocalContainerNumber = onGoingTemp.LocalContainerNumber;
            onGoingNew.LocalChassisNumber = onGoingTemp.LocalChassisNumber;
            onGoingNew.LocalEmptyContainer = onGoingTemp.LocalEmptyContainer;
            onGoingNew.LocalWeight = onGoingTemp.LocalWeight;
            onGoingNew.LocalSealNumber = onGoingTemp.LocalSealNumber;
            onGoingNew.LocalBOL = onGoingTemp.LocalBOL;
            onGoingNew.LocalTemperature = onGoingTemp.LocalTemperature;
            onGoingNew.LocalTemperatureUnit = onGoingTemp.LocalTemperatureUnit;
            // newly added
            onGoingNew.LocalContainerSize = onGoingTemp.LocalContainerSize;
            onGoingNew.LocalContainerType = onGoingTemp.LocalContainerType;
            onGoingNew.LocalChassisSize = onGoingTemp.LocalChassisSize;
            onGoingNew.LocalChassisType = onGoingTemp.LocalChassisType;

            onGoingNew.ContainerDamaged = onGoingTemp.ContainerDamaged;
            onGoingNew.ChassisDamaged = onGoingTemp.ChassisDamaged;
            onGoingNew.ContainerChassisDamageRequested = onGoingTemp.ContainerChassisDamageRequested;
            onGoingNew.EnterRailBillingSaved = onGoingTemp.EnterRailBillingSaved;
            onGoingNew.ContainerChassisRequested = onGoingTemp.ContainerChassisRequested;
            onGoingNew.BillingInformationNeeded = onGoingTemp.BillingInformationNeeded;

            onGoingNew.HazardousMaterial = onGoingTemp.HazardousMaterial;

            onGoingNew.IdRouteMoveSelected = onGoingTemp.IdRouteMoveSelected;
            onGoingNew.IsRouteMoveSelected = onGoingTemp.IsRouteMoveSelected;
            onGoingNew.LastUpdateRoutePoint = onGoingTemp.LastUpdateRoutePoint;

            //new fields
            onGoingNew.QuantityInformation = onGoingTemp.QuantityInformation;
            onGoingNew.RouteMoveName = onGoingTemp.RouteMoveName;
            onGoingNew.RouteMoveDescription = onGoingTemp.RouteMoveDescription;
            onGoingNew.RouteMoveDirectionsSummary = onGoingTemp.RouteMoveDirectionsSummary;
            onGoingNew.IsPaused = onGoingTemp.IsPaused;
            onGoingNew.SignatureCaptured = onGoingTemp.SignatureCaptured;
            // newly added
            onGoingNew.Error = onGoingTemp.Error;

            onGoingNew.CustomerSignatureNote = onGoingTemp.CustomerSignatureNote;
            onGoingNew.SendCustomerPODCopy = onGoingTemp.SendCustomerPODCopy;
            onGoingNew.IsSealNumberSubmitted = onGoingTemp.IsSealNumberSubmitted;

            onGoingNew.PresentInOriginGeofence = onGoingTemp.PresentInOriginGeofence;
            onGoingNew.PresentInDestinationGeofence = onGoingTemp.PresentInDestinationGeofence;

            // The caller receives whatever UpdateEventTimeInfo hands back, not necessarily the
            // onGoingNew instance passed in.
            onGoingNew = MoveHelperService.UpdateEventTimeInfo(onGoingNew);

            return onGoingNew;
        }

        /// <summary>
        /// Method used to update date of arrival departure
        /// </summary>
        /// <param name="DetailGeneral">Detail general.</param>
        public static string[] UpdateTimeArrDep(BEMoveDetail DetailGeneral)
        {
            // Slots are fixed: 0 origin arrival, 1 origin departure, 2 destination arrival, 3
            // destination departure. Every slot is assigned, so none is null on return;
            // DetailGeneral must be non-null.
            string[] arrivalDepartureOrigDest = new string[4];

            if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalOrig))
            {
                arrivalDepartureOrigDest[0] = string.Empty;
                // A status of 2 puts the localized pending label on a second line under the time,
                // e.g. "10:30" becomes "10:30", a newline, then AppResources.lblPending; any other
                // status shows the time alone. The same rule repeats for the other three slots
                // with their own status fields.
                if (DetailGeneral.StatusEventOA == 2)
                {
                    arrivalDepartureOrigDest[0] = DetailGeneral.TimeArrivalOrig + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    arrivalDepartureOrigDest[0] = DetailGeneral.TimeArrivalOrig;
                }
            }
            else
            {
                // A null or empty time gives an empty string whatever the status value is.
                arrivalDepartureOrigDest[0] = string.Empty;
            }

            if (!string.IsNullOrEmpty(DetailGeneral.TimeDepartureOrig))
            {
                arrivalDepartureOrigDest[1] = string.Empty;
                if (DetailGeneral.StatusEventOD == 2)
                {
                    arrivalDepartureOrigDest[1] = DetailGeneral.TimeDepartureOrig + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    arrivalDepartureOrigDest[1] = DetailGeneral.TimeDepartureOrig;
                }
            }
            else
            {
                arrivalDepartureOrigDest[1] = string.Empty;
            }

            if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalDest))
            {
                arrivalDepartureOrigDest[2] = string.Empty;
                if (DetailGeneral.StatusEventDA == 2)
                {
                    arrivalDepartureOrigDest[2] = DetailGeneral.TimeArrivalDest + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    arrivalDepartureOrigDest[2] = DetailGeneral.TimeArrivalDest;
                }
            }
            else
            {
                arrivalDepartureOrigDest[2] = string.Empty;
            }

            if (!string.IsNullOrEmpty(DetailGeneral.TimeDepartureDest))
            {
                arrivalDepartureOrigDest[3] = string.Empty;
                if (DetailGeneral.StatusEventDD == 2)
                {
                    arrivalDepartureOrigDest[3] = DetailGeneral.TimeDepartureDest + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    arrivalDepartureOrigDest[3] = DetailGeneral.TimeDepartureDest;
                }
            }
            else
            {
                arrivalDepartureOrigDest[3] = string.Empty;
            }

            return arrivalDepartureOrigDest;
        }
         
        #endregion

        #region Private Methods
        /// <summary>
        /// Prefers localTime: wsTime is returned only when localTime is null or empty and wsTime is
        /// not; when both are empty, the empty or null localTime comes back.
        /// </summary>
        private static string GetEventTime(string localTime, string wsTime)
        {
            if (string.IsNullOrEmpty(wsTime))
            {
                return localTime;
            }

            if (string.IsNullOrEmpty(localTime))
            {
                return wsTime;
            }

            return localTime;
        }

        /// <summary>
        /// Method that returns the date in text in the text format
        /// Sunday, 21 December 2014
        /// This function is used on the RouteMovementViewModel to follow the same method of showing the Date that is used on Mobile
        /// </summary>
        /// <returns>The date.</returns>
        /// <param name="DateToFormat">Date to format.</param>
        public static string FormattedDate(DateTime DateToFormat)
        {
            string txtDate = string.Empty;
            // DayOfWeek is formatted from its enum name, which is English in every culture,
            // matching the invariant-culture month name so the whole string does not vary with the
            // device culture.
            txtDate = string.Format("{0}, {1}", DateToFormat.DayOfWeek, DateToFormat.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture));
            return txtDate;
        }

        /// <summary>
        /// Exact, case-sensitive match against six ViewConstants codes. containerType must not be
        /// null, since Equals is called on it.
        /// </summary>
        public static bool IsContainerReefer(string containerType)
        {
            if (containerType.Equals(ViewConstants.CONTAINER_TYPE_DH) || containerType.Equals(ViewConstants.CONTAINER_TYPE_DR) || containerType.Equals(ViewConstants.CONTAINER_TYPE_HR) || containerType.Equals(ViewConstants.CONTAINER_TYPE_RE)
            || containerType.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR) || containerType.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_R96))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
