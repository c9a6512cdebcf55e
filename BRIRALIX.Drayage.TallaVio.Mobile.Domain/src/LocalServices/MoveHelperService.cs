/*
 * Carries the locally kept state of a move from one BEMoveDetail onto another, then settles the
 * four event times on the receiving object. CopyLocalMoveData copies these values from onGoingTemp
 * to onGoingNew: confirmation flags, saved date copies, status codes, container and chassis
 * values, route fields and signature flags. It then passes onGoingNew to UpdateEventTimeInfo. That
 * method compares the origin and destination arrival and departure dates with their saved copies.
 * From that it chooses each displayed time and decides whether to reset the event's status and
 * type. GetEventTime picks between a local and a received time, and the class keeps no state of
 * its own.
 */
using System;
using TELDEVIA.Xamarin.Forms.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices
{
    public class MoveHelperService
    {
        /// <summary>
        /// Only onGoingTemp is read, and every assignment goes to onGoingNew, which is also the
        /// return value. Properties not listed here keep whatever onGoingNew already held, so a new
        /// locally kept field has to be added here or it is lost on each copy.
        /// </summary>
        public static BEMoveDetail CopyLocalMoveData(BEMoveDetail onGoingTemp, BEMoveDetail onGoingNew)
        {
            //Copia de infromacion en el objeto nuevo
            onGoingNew.MoveIndex = onGoingTemp.MoveIndex;
            onGoingNew.LastMove = onGoingTemp.LastMove;

            //Estatus de eventos
            onGoingNew.ArrivalOrigConfirmed = onGoingTemp.ArrivalOrigConfirmed;
            onGoingNew.DepartureOrigConfirmed = onGoingTemp.DepartureOrigConfirmed;
            onGoingNew.ArrivalDestConfirmed = onGoingTemp.ArrivalDestConfirmed;
            onGoingNew.DepartureDestConfirmed = onGoingTemp.DepartureDestConfirmed;
            onGoingNew.ArrivalOrigType = onGoingTemp.ArrivalOrigType;
            onGoingNew.DepartureOrigType = onGoingTemp.DepartureOrigType;
            onGoingNew.ArrivalDestType = onGoingTemp.ArrivalDestType;
            onGoingNew.DepartureDestType = onGoingTemp.DepartureDestType;

            //Fechas copy
            onGoingNew.OriginArrivalDateCopy = onGoingTemp.OriginArrivalDateCopy;
            onGoingNew.OriginDepartureDateCopy = onGoingTemp.OriginDepartureDateCopy;
            onGoingNew.DestinationArrivalDateCopy = onGoingTemp.DestinationArrivalDateCopy;
            onGoingNew.DestinationDepartureDateCopy = onGoingTemp.DestinationDepartureDateCopy;
            //statuEventOA
            onGoingNew.StatusEventOA = onGoingTemp.StatusEventOA;
            onGoingNew.StatusEventOD = onGoingTemp.StatusEventOD;
            onGoingNew.StatusEventDA = onGoingTemp.StatusEventDA;
            onGoingNew.StatusEventDD = onGoingTemp.StatusEventDD;

            onGoingNew.LocalContainerNumber = onGoingTemp.LocalContainerNumber;
            onGoingNew.LocalChassisNumber = onGoingTemp.LocalChassisNumber;
            onGoingNew.LocalEmptyContainer = onGoingTemp.LocalEmptyContainer;
            onGoingNew.LocalWeight = onGoingTemp.LocalWeight;
            onGoingNew.LocalSealNumber = onGoingTemp.LocalSealNumber;
            onGoingNew.LocalBOL = onGoingTemp.LocalBOL;
            onGoingNew.LocalTemperature = onGoingTemp.LocalTemperature;
            onGoingNew.LocalTemperatureUnit = onGoingTemp.LocalTemperatureUnit;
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

            //Obsalia
            onGoingNew.IdRouteMoveSelected = onGoingTemp.IdRouteMoveSelected;
            onGoingNew.IsRouteMoveSelected = onGoingTemp.IsRouteMoveSelected;
            onGoingNew.LastUpdateRoutePoint = onGoingTemp.LastUpdateRoutePoint;
            onGoingNew.QuantityInformation = onGoingTemp.QuantityInformation;
            onGoingNew.RouteMoveName = onGoingTemp.RouteMoveName;
            onGoingNew.RouteMoveDescription = onGoingTemp.RouteMoveDescription;
            onGoingNew.RouteMoveDirectionsSummary = onGoingTemp.RouteMoveDirectionsSummary;

            onGoingNew.IsPaused = onGoingTemp.IsPaused;
            // OnGoing is derived rather than copied: it takes
            // onGoingTemp.IsOnGoingWithoutPreStart(), so onGoingTemp.OnGoing itself is not carried
            // over.
            onGoingNew.OnGoing = onGoingTemp.IsOnGoingWithoutPreStart();
            onGoingNew.SignatureCaptured = onGoingTemp.SignatureCaptured;
            onGoingNew.IsNotesRead = onGoingTemp.IsNotesRead;
            onGoingNew.FlagCodeNotesLength = onGoingTemp.FlagCodeNotesLength;
            onGoingNew.Error = onGoingTemp.Error;
            onGoingNew.CustomerSignatureNote = onGoingTemp.CustomerSignatureNote;

            onGoingNew.SendCustomerPODCopy = onGoingTemp.SendCustomerPODCopy;

            onGoingNew.IsSealNumberSubmitted = onGoingTemp.IsSealNumberSubmitted;

            onGoingNew.PresentInOriginGeofence = onGoingTemp.PresentInOriginGeofence;
            onGoingNew.PresentInDestinationGeofence = onGoingTemp.PresentInDestinationGeofence;

            // This must run after all the copies above, since it reads the date copies and status
            // codes that were just set.
            onGoingNew = UpdateEventTimeInfo(onGoingNew);

            return onGoingNew;
        }

        /// <summary>
        /// Fills TimeArrivalOrig, TimeDepartureOrig, TimeArrivalDest and TimeDepartureDest from the
        /// matching date fields, running the same check once per event. It writes to and returns
        /// the same object it receives.
        /// </summary>
        public static BEMoveDetail UpdateEventTimeInfo(BEMoveDetail onGoingNew)
        {
            // A date counts as changed when it is not null and differs from its saved copy; a null
            // copy always differs. Null or unchanged dates go to the else branch.
            if (onGoingNew.OriginArrivalDate != null && !onGoingNew.OriginArrivalDate.Equals(onGoingNew.OriginArrivalDateCopy))
            {
                // For an emptied date with status 2, the saved copy becomes the time and the
                // request flag is cleared, while status and type stay. Example: date "", copy "A"
                // and status 2 give TimeArrivalOrig "A".
                if (string.IsNullOrEmpty(onGoingNew.OriginArrivalDate) && onGoingNew.StatusEventOA == 2)
                {
                    onGoingNew.TimeArrivalOrig = onGoingNew.OriginArrivalDateCopy;
                    onGoingNew.OriginArrivalTimeRequested = false;
                }
                else if (string.IsNullOrEmpty(onGoingNew.OriginArrivalDate) && onGoingNew.StatusEventOA != 2)
                {
                    // GetEventTime with an empty local time returns the received value, which here
                    // is the empty date. So the time becomes "" and the status and type are reset
                    // to 0 and -1.
                    onGoingNew.TimeArrivalOrig = GetEventTime(string.Empty, onGoingNew.OriginArrivalDate);
                    onGoingNew.StatusEventOA = 0;
                    onGoingNew.ArrivalOrigType = -1;
                }
                else if (!string.IsNullOrEmpty(onGoingNew.OriginArrivalDate))
                {
                    onGoingNew.TimeArrivalOrig = GetEventTime(string.Empty, onGoingNew.OriginArrivalDate);
                    onGoingNew.StatusEventOA = 0;
                    onGoingNew.ArrivalOrigType = -1;
                }
            }
            else
            {
                // For a null or unchanged date, the time mirrors the date and null becomes an
                // empty string; status, type and request flag are left alone.
                onGoingNew.TimeArrivalOrig = !string.IsNullOrEmpty(onGoingNew.OriginArrivalDate) ? onGoingNew.OriginArrivalDate : string.Empty;
            }

            // Same checks as origin arrival, applied to origin departure with StatusEventOD,
            // DepartureOrigType and OriginDepartTimeRequested.
            if (onGoingNew.OriginDepartureDate != null && !onGoingNew.OriginDepartureDate.Equals(onGoingNew.OriginDepartureDateCopy))
            {
                if (string.IsNullOrEmpty(onGoingNew.OriginDepartureDate) && onGoingNew.StatusEventOD == 2)
                {
                    onGoingNew.TimeDepartureOrig = onGoingNew.OriginDepartureDateCopy;
                    onGoingNew.OriginDepartTimeRequested = false;
                }
                else if (string.IsNullOrEmpty(onGoingNew.OriginDepartureDate) && onGoingNew.StatusEventOD != 2)
                {
                    onGoingNew.TimeDepartureOrig = GetEventTime(string.Empty, onGoingNew.OriginDepartureDate);
                    onGoingNew.StatusEventOD = 0;
                    onGoingNew.DepartureOrigType = -1;
                }
                else if (!string.IsNullOrEmpty(onGoingNew.OriginDepartureDate))
                {
                    onGoingNew.TimeDepartureOrig = GetEventTime(string.Empty, onGoingNew.OriginDepartureDate);
                    onGoingNew.StatusEventOD = 0;
                    onGoingNew.DepartureOrigType = -1;
                }
            }
            else
            {
                onGoingNew.TimeDepartureOrig = !string.IsNullOrEmpty(onGoingNew.OriginDepartureDate) ? onGoingNew.OriginDepartureDate : string.Empty;
            }

            // Same checks as origin arrival, applied to destination arrival with StatusEventDA,
            // ArrivalDestType and DestinationArrivalTimeRequested.
            if (onGoingNew.DestinationArrivalDate != null && !onGoingNew.DestinationArrivalDate.Equals(onGoingNew.DestinationArrivalDateCopy))
            {
                if (string.IsNullOrEmpty(onGoingNew.DestinationArrivalDate) && onGoingNew.StatusEventDA == 2)
                {
                    onGoingNew.TimeArrivalDest = onGoingNew.DestinationArrivalDateCopy;
                    onGoingNew.DestinationArrivalTimeRequested = false;
                }
                else if (string.IsNullOrEmpty(onGoingNew.DestinationArrivalDate) && onGoingNew.StatusEventDA != 2)
                {
                    onGoingNew.TimeArrivalDest = GetEventTime(string.Empty, onGoingNew.DestinationArrivalDate);
                    onGoingNew.StatusEventDA = 0;
                    onGoingNew.ArrivalDestType = -1;
                }
                else if (!string.IsNullOrEmpty(onGoingNew.DestinationArrivalDate))
                {
                    onGoingNew.TimeArrivalDest = GetEventTime(string.Empty, onGoingNew.DestinationArrivalDate);
                    onGoingNew.StatusEventDA = 0;
                    onGoingNew.ArrivalDestType = -1;
                }
            }
            else
            {
                onGoingNew.TimeArrivalDest = !string.IsNullOrEmpty(onGoingNew.DestinationArrivalDate) ? onGoingNew.DestinationArrivalDate : string.Empty;
            }

            // Same checks as origin arrival, applied to destination departure with StatusEventDD,
            // DepartureDestType and DestinationEndTimeRequested.
            if (onGoingNew.DestinationDepartureDate != null && !onGoingNew.DestinationDepartureDate.Equals(onGoingNew.DestinationDepartureDateCopy))
            {
                if (string.IsNullOrEmpty(onGoingNew.DestinationDepartureDate) && onGoingNew.StatusEventDD == 2)
                {
                    onGoingNew.TimeDepartureDest = onGoingNew.DestinationDepartureDateCopy;
                    onGoingNew.DestinationEndTimeRequested = false;
                }
                else if (string.IsNullOrEmpty(onGoingNew.DestinationDepartureDate) && onGoingNew.StatusEventDD != 2)
                {
                    onGoingNew.TimeDepartureDest = GetEventTime(string.Empty, onGoingNew.DestinationDepartureDate);
                    onGoingNew.StatusEventDD = 0;
                    onGoingNew.DepartureDestType = -1;
                }
                else if (!string.IsNullOrEmpty(onGoingNew.DestinationDepartureDate))
                {
                    onGoingNew.TimeDepartureDest = GetEventTime(string.Empty, onGoingNew.DestinationDepartureDate);
                    onGoingNew.StatusEventDD = 0;
                    onGoingNew.DepartureDestType = -1;
                }
            }
            else
            {
                onGoingNew.TimeDepartureDest = !string.IsNullOrEmpty(onGoingNew.DestinationDepartureDate) ? onGoingNew.DestinationDepartureDate : string.Empty;
            }

            return onGoingNew;
        }

        /// <summary>
        /// Forwards the move id and event code to the shared TaskManager.Current instance, with no
        /// checks of its own.
        /// </summary>
        private static void RemovePendingTaskForMove(string externalMoveId, string eventCode)
        {
            TaskManager.Current.RemovePendingTaskForMove(externalMoveId, eventCode);
        }

        /// <summary>
        /// The local time wins whenever it is non-empty, and the received time is used only when
        /// the local one is empty. Examples: ("A", "B") gives "A", ("", "B") gives "B" and ("", "")
        /// gives "". Callers here always pass an empty local time, so they get wsTime or an empty
        /// string.
        /// </summary>
        private static string GetEventTime(string localTime, string wsTime)
        {
            if (string.IsNullOrEmpty(wsTime))
                return localTime;
            if (string.IsNullOrEmpty(localTime))
                return wsTime;
            return localTime;
        }
    }
}
