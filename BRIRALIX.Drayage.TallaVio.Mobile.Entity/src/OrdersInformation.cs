/*
 * Wraps a list of move details and exposes views of it, each filtered by a status code and sorted
 * for display, along with a timestamp taken at construction. Each read of a view builds a new
 * list, while ToList hands out the underlying list itself. Static helpers change individual moves
 * in place: one derives a current event code from which trip times were requested, and the other
 * copies billing flags and clears a geofence on a chosen move that chains into the next.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    public class OrdersInformation
    {
        /// <summary>
        /// The constructors never keep the caller's sequence, but ToList exposes this same
        /// instance.
        /// </summary>
        private readonly List<BEMoveDetail> _details;

        public OrdersInformation()
        {
            _details = new List<BEMoveDetail>();
            Time= new UpdateTime();
            Time.UpdateLastUpdatedTime();
        }

        public OrdersInformation(IEnumerable<BEMoveDetail> details)
        {
            // A null sequence gives an empty list rather than an exception.
            _details = details != null ? details.ToList() : new List<BEMoveDetail>();
            Time = new UpdateTime();
            Time.UpdateLastUpdatedTime();
        }

        [System.Obsolete]
        public IList<BEMoveDetail> PlannedMoves
        {
            get
            {
                return _details.Where(x => x.MoveStatus == "P").ToList();
            }
        }

        public IList<BEMoveDetail> AssignedMoves
        {
            get
            {
                // Sorting runs before the status filter. False sorts before true, so descending
                // order puts ongoing, then current, then paused moves first, followed by higher
                // appointment numbers and then external ids in ascending order.
                return _details
                    .OrderByDescending(x => x.OnGoing) //OnGoing
                    .ThenByDescending(x => x.CurrentMove) //Highlighted
                    .ThenByDescending(x => x.IsPaused) //Paused
                    .ThenByDescending(x => x.AppointmentNumber)
                    .ThenBy(x => x.ExternalMoveId)
                    .Where(x => x.MoveStatus == "A").ToList();
            }
        }

        public IList<BEMoveDetail> HistoryMoves
        {
            get
            {
                return _details
                    .OrderByDescending(x => x.OnGoing) //OnGoing
                    .ThenByDescending(x => x.CurrentMove) //Highlighted
                    .ThenByDescending(x => x.IsPaused) //Paused
                    .ThenByDescending(x => x.AppointmentNumber)
                    .ThenBy(x => x.ExternalMoveId)
                    .Where(x => x.MoveStatus == "C").ToList();
            }
        }

        public UpdateTime Time { get; private set; }

        public BEMoveDetail OngoingMove
        {
            // Both flags must be set, and the result is null when no move matches.
            get { return _details.FirstOrDefault(x => x.OnGoing && x.CurrentMove); }
        }

        public IList<BEMoveDetail> ToList()
        {
            // Callers that add or remove entries change this object's moves directly.
            return _details;
        }

        public static void SetCurrentEvent(ref BEMoveDetail ongoing)
        {
            if (ongoing == null)
            {
                return;
            }

            // The checks run in trip order, and each later unrequested step overwrites the earlier
            // ones, so the last missing step wins. For example, if only destination arrival is
            // unrequested the value is 3, giving 1003; if every time was requested it stays 0,
            // giving 1000.
            var auxcurrentevent = 0;

            if (!ongoing.OriginArrivalTimeRequested)
            {
                auxcurrentevent = 1;
            }

            if (!ongoing.OriginDepartTimeRequested)
            {
                auxcurrentevent = 2;
            }

            if (!ongoing.DestinationArrivalTimeRequested)
            {
                auxcurrentevent = 3;
            }

            if (!ongoing.DestinationEndTimeRequested)
            {
                auxcurrentevent = 4;
            }

            var currentevent = 0;

            // auxcurrentevent can only be 0 to 4 here, so the result lies between 1000 and 1004.
            if (auxcurrentevent <= 4)
            {
                //--[ENG: Status Constant]
                currentevent = 1000 + auxcurrentevent;
            }

            ongoing.CurrentEvent = currentevent;
        }

        public static IEnumerable<BEMoveDetail> ReviewStatusMove(
            BEMoveDetail[] moveList,
            int? moveWithoutDepartureGeofenceId,
            bool isOrigin)
        {            
            if (moveList == null)
            {
                return new BEMoveDetail[0];
            }

            // Walks adjacent pairs, so an array of zero or one move runs no iteration and its
            // billing flag is left unset.
            for (var i = 0; i <moveList.Length-1 && i + 1 < moveList.Length; i++)
            {
                var currentMove = moveList[i];
                currentMove.BillingInformationNeeded = currentMove.EnterRailBillingSaved;

                var nextMove = moveList[i + 1];
                nextMove.BillingInformationNeeded = nextMove.EnterRailBillingSaved;

                // The geofence is cleared only when this move ends where the next begins and it is
                // the move named by moveWithoutDepartureGeofenceId; isOrigin chooses which side is
                // cleared.
                if (currentMove.DestinationId != null && currentMove.DestinationId.Equals(nextMove.OriginId))
                {
                    if (moveWithoutDepartureGeofenceId == currentMove.MoveId)
                    {
                        if (isOrigin)
                        {
                            currentMove.GeofenceDataOriginXY = null;
                        }
                        else
                        {
                            currentMove.GeofenceDataDestinationXY = null;
                        }
                    }
                }
            }

            // Returns the same array it changed in place, not a copy.
            return moveList;
        }

        public static void RemoveOldMoves(IList<BEMoveDetail> movesFromSource, IList<BEMoveDetail> movesFromTarget)
        {
        }

        public void RemoveOldPlannedMoves(IList<BEMoveDetail> moves)
        {
            RemoveOldMoves(moves, this.PlannedMoves);
        }

        public void RemoveOldAssignedMoves(IList<BEMoveDetail> moves)
        {
            RemoveOldMoves(moves, this.AssignedMoves);
        }
    }
}
