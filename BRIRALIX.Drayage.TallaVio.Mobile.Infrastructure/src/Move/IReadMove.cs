/*
 * Contract for the local store of moves, with moves identified by external move id strings. It
 * covers single and batch add, update and removal. It offers lookups by status, trip and sequence
 * number, plus the current, ongoing, first and last moves. The dwell-time methods build order or
 * arrival-departure records from a move and a date string.
 */
using System.Collections.Generic;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move
{
    public interface IReadMove
    {
        BEMoveDetail GetOnGoingMove();

        IEnumerable<BEMoveDetail> GetMoveList(string moveStatus);

        int GetMoveListQuantity(string moveStatus);

        void UpdateMove(BEMoveDetail move);

        void RemoveMove(BEMoveDetail move);

        BEMoveDetail GetMoveById(string externalMoveId);

        void AddMove(BEMoveDetail move);
            
        BEMoveDetail GetCurrentMove();

        BEMoveDetail GetNextMoveAsPerSequence(BEMoveDetail currentMove);

        BEMoveDetail GetFirstTrippedMoveForTheDay(BEMoveDetail trippedMove);
      
        BEMoveDetail GetPreviousTrippedMove(BEMoveDetail move);

        BEMoveDetail GetFirstMoveOfTheDay();

        IEnumerable<BEMoveDetail> GetAllMoves();

        /// <summary>
        /// Both trip queries take a trip id and a sequence number and return external move ids
        /// rather than move objects.
        /// </summary>
        IEnumerable<string> GetExternalMoveIdsInTheTrip(string tripId, int seqNum);

        IEnumerable<string> GetPreviousMovOfTheSelectedMoveInTheTrip(string tripId, int seqNum);

        void RemoveAllMoves();

        BEMoveDetail GetLastFinishedMove();

        void RemoveMoves(IEnumerable<string> externalMoveIds);

        /// <summary>
        /// Batch add takes a concrete List, while RemoveMoves accepts any sequence of ids.
        /// </summary>
        void AddMoves(List<BEMoveDetail> bEMoves);

        BEOrder GetDwellTimeBEOrder(BEMoveDetail bEMoveDetail, string dateTemp);

        BEOrder GetDwellTimeBEOrderForSingleWO_FirstTrippedWO(BEMoveDetail bEMoveDetail, string dateTemp);

        BEArrivalDeparture GetDwellTimeBEArrivalDeparture(BEMoveDetail bEMoveDetail, string dateTemp);

        BEArrivalDeparture GetDwellTimeBEArrivalDepartureForSingleWO_FirstTrippedWO(BEMoveDetail bEMoveDetail, string dateTemp);

        /// <summary>
        /// Both dates arrive as strings, with an array of formats to read them by, and the result
        /// is an int.
        /// </summary>
        int DwellTimeCalculatedMinutes(string arrivalOrDepartureDate, string currentDateTime, string[] formats);
    }
}
