/*
 * Keeps a driver's moves in the move-detail repository, runs status, trip and sequence queries
 * over them, and works out dwell-time minutes for orders and arrival/departure records. Most
 * repository calls run inside one static lock shared by all instances, so locked reads and writes
 * from different threads never overlap. FetchMoveDetails and the dwell-time methods read without
 * taking that lock. The next-move search tries a chain of queries, each run only when the one
 * before found nothing. The dwell-time methods choose a reference arrival time and a location from
 * the move's place in its trip and its current state, then pass both timestamps to
 * DwellTimeCalculatedMinutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Messages;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using Xamarin.Forms;
using System.Globalization;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// Implements IReadMove over an IMoveDetailRepository and keeps no copy of any move, so every
    /// result reflects what the repository holds at the moment of the call.
    /// </summary>
    public class ReadOnGoingMove : IReadMove
    {
        #region Declarations and Properties
        private readonly IMoveDetailRepository _moveDetailRepository;
        /// <summary>
        /// Static, so every instance of this class shares one monitor. Two ReadOnGoingMove objects
        /// built by different callers still cannot use the repository at the same time through the
        /// locked methods. RemoveAllMoves, RemoveMoves and AddMoves call other locked methods while
        /// already holding it, which works because a C# lock can be taken again by the thread that
        /// holds it.
        /// </summary>
        private static volatile object _lock = new object();
        /// <summary>
        /// Used for failures in move reads and writes; the dwell-time code logs through
        /// Infrastructure.Logger.Current instead.
        /// </summary>
        private readonly ILogger _logger;

        string TAG_READ_MOVE = "READ MOVE";
        #endregion

        #region Ctor
        /// <summary>
        /// Both dependencies are stored as given, with no null checks. A null repository fails on
        /// the first query, and a null logger fails only when an error path tries to log.
        /// </summary>
        public ReadOnGoingMove(IMoveDetailRepository moveDetailRepository,
                                ILogger logger)
        {
            _moveDetailRepository = moveDetailRepository;
            _logger = logger;
        }
        #endregion

        #region Intreface Implementation

        /// <summary>
        /// Returns the first move flagged OnGoing, or null. Only an ObjectDisposedException from
        /// the first read starts recovery; any other exception from that read reaches the caller.
        /// Recovery makes up to two more reads, each preceded by a DatabaseError message and an
        /// analytics event. When all three reads fail the method returns null instead of throwing.
        /// </summary>
        public BEMoveDetail GetOnGoingMove()
        {
            // Held across every retry, so no other locked method can use the repository while
            // recovery messages are sent and the reads are repeated.
            lock (_lock)
            {
                BEMoveDetail move = null;
                try
                {
                    move = FetchMoveDetails();
                }
                catch (ObjectDisposedException err)
                {
                    // The text of this first failure is reused in all three analytics events; only
                    // the Attempt suffix tells them apart.
                    var error = $"GetOnGoingMove: App encountered an error. Please restart app - {err} ";
                    _logger.LogError(error);
                    _logger.LogError($@"GetOnGoingMove: Recover Attempt1 Delete journal, session and retry");
                    // Tells DatabaseError subscribers that the journal collection is involved; the
                    // second read runs straight after Send returns.
                    DataBaseErrorMessage message = DataBaseErrorMessage.Instance;
                    message.CollectionFile = "journal";
                    MessagingCenter.Send(message, "DatabaseError");
                    DependencyService.Get<IAppseeService>().RecordEvent($@"EXCEPTION: {error}: Attempt1");
                    try
                    {
                        // Second read. Unlike the first, its catch takes every exception type.
                        move = FetchMoveDetails();
                    }
                    catch (Exception e)
                    {
                        _logger.LogError($@"GetOnGoingMove: Recover Attempt2 Delete journal, session, MoveRepository and then retry: {e}");
                        // The second recovery names the MoveList collection in the message before
                        // the third read.
                        DataBaseErrorMessage message1 = DataBaseErrorMessage.Instance;
                        message1.CollectionFile = "MoveList";
                        MessagingCenter.Send(message1, "DatabaseError");
                        DependencyService.Get<IAppseeService>().RecordEvent($@"EXCEPTION: {error}: Attempt2");

                        ///Reading the move failed. Delete all the moves in database - journal, session, All collection 
                        try
                        {
                            // Third and last read. If it also fails, move keeps its null value.
                            move = FetchMoveDetails();
                        }
                        catch (Exception e1)
                        {
                            _logger.LogError($@"GetOnGoingMove: Recover Attempt3 Delete ALL {e1}");
                            // CollectionFile is not set here, so the message carries whatever
                            // value the Instance object holds. After this the method stops trying.
                            MessagingCenter.Send(DataBaseErrorMessage.Instance, "DatabaseError");
                            DependencyService.Get<IAppseeService>().RecordEvent($@"EXCEPTION: {error}: Attempt3");
                        }
                    }
                }
                // Null means either that no move is OnGoing or that every recovery read failed;
                // callers cannot tell which.
                return move;
            }
        }


        /// <summary>
        /// Method to Fetch In progress Move based on move Status.
        /// </summary>
        /// <returns>Move details item</returns>
        public BEMoveDetail FetchMoveDetails()
        {
            // Takes no lock itself. GetOnGoingMove calls it under _lock, but a direct caller of
            // this public method reads without it. The null-conditional copes with a null FindAll
            // result. If several moves are OnGoing, the first in repository order is returned.
            var moveList = _moveDetailRepository.FindAll(x => x.OnGoing)?.ToList();
            if (moveList != null && moveList.Count > 0)
            {
                return moveList.First();
            }
            return null;
        }

        /// <summary>
        /// Method to Get Moves by move Status
        /// </summary>
        /// <param name="moveStatus"></param>
        /// <returns>Move list</returns>
        public IEnumerable<BEMoveDetail> GetMoveList(string moveStatus)
        {
            lock (_lock)
            {
                IEnumerable<BEMoveDetail> moveList = null;
                // "A" is a special value meaning every move except CeaseTransaction,
                // PartiallyCompleted and CouldNotComplete. Any other string is matched exactly
                // against MoveStatus. A null moveStatus throws NullReferenceException here, before
                // any query runs.
                if (moveStatus.Equals("A"))
                {
                    moveList = _moveDetailRepository.FindAll(x => x.MoveStatus != MoveStatus.CeaseTransaction &&
                                                            x.MoveStatus != MoveStatus.PartiallyCompleted &&
                                                            x.MoveStatus != MoveStatus.CouldNotComplete);
                }
                else
                {
                    moveList = _moveDetailRepository.FindAll(x => x.MoveStatus == moveStatus);
                }
                // Materialized while the lock is held, so the caller gets a snapshot list rather
                // than a query that would run later outside the lock.
                return moveList.ToList();
            }
        }

        /// <summary>
        /// Method to Get Moves count 
        /// </summary>
        /// <param name="moveStatus"></param>
        /// <returns>Move Count</returns>
        public int GetMoveListQuantity(string moveStatus)
        {
            // Builds the whole list only to count it; GetMoveList takes the lock. Example: with
            // "A" and three stored moves, one of them CouldNotComplete, the result is 2. An empty
            // list gives 0.
            var moveList = GetMoveList(moveStatus)?.ToList();
            int moveListCount = 0;
            if (moveList != null && moveList.Count > 0)
            {
                moveListCount = moveList.Count();
            }
            return moveListCount;
        }


        /// <summary>
        /// Method to Update the move item in the database
        /// </summary>
        /// <param name="move"></param>
        public void UpdateMove(BEMoveDetail move)
        {
            // Writes take the same lock as reads, so a locked read through this class cannot
            // overlap this update.
            lock (_lock)
            {
                try
                {
                    _moveDetailRepository.Update(move, false);
                }
                catch (Exception e)
                {
                    // The whole move is serialized into the error log so the failed record can be
                    // inspected. The bare throw then rethrows the original exception with its
                    // stack trace, so callers still see the failure.
                    var moveJson = LoggerUtility.SerializeObject(move);
                    _logger.LogError($"ReadOnGoingMove:UpdateMove - Exception:{e} {moveJson} ****");
                    throw;
                }
            }
        }

        /// <summary>
        /// Method to Remove the move item from the database
        /// </summary>
        /// <param name="move"></param>
        public void RemoveMove(BEMoveDetail move)
        {
            lock (_lock)
            {
                try
                {
                    // Deletes by ExternalMoveId only; no other field of the passed object is used.
                    // A null move throws inside the try, so it also goes through the logging path
                    // before being rethrown.
                    _moveDetailRepository.Delete(move.ExternalMoveId, true);
                }
                catch (Exception e)
                {
                    var moveJson = LoggerUtility.SerializeObject(move);
                    _logger.LogError($"ReadOnGoingMove:RemoveMove - Exception:{e} {moveJson} ****");
                    throw;
                }
            }
        }

        /// <summary>
        /// This method is to fetch a move by its id from Database.
        /// </summary>
        /// <param name="externalMoveId"></param>
        /// <returns>Move details item</returns>
        public BEMoveDetail GetMoveById(string externalMoveId)
        {
            lock (_lock)
            {
                // Keyed lookup by external id under the lock. What comes back for an unknown id is
                // up to the repository.
                return _moveDetailRepository.FindByKey(externalMoveId);
            }
        }

        /// <summary>
        /// Methos to Add Move detail in Database
        /// </summary>
        /// <param name="move"></param>
        public void AddMove(BEMoveDetail move)
        {
            lock (_lock)
            {
                try
                {
                    // Same log-and-rethrow pattern as UpdateMove; a failed add leaves the
                    // exception with the caller.
                    _moveDetailRepository.Add(move, true);
                }
                catch (Exception e)
                {
                    var moveJson = LoggerUtility.SerializeObject(move);
                    _logger.LogError($"ReadOnGoingMove:AddMove - Exception:{e} {moveJson} ****");
                    throw;
                }
            }
        }

        /// <summary>
        /// Methos to get current Move
        /// </summary>
        /// <returns>Move details items</returns>
        public BEMoveDetail GetCurrentMove()
        {
            lock (_lock)
            {
                BEMoveDetail movesDetails = null;
                // Same pattern as FetchMoveDetails, but on the CurrentMove flag and under the
                // lock. If several moves are flagged, the first in repository order wins.
                var moveList = _moveDetailRepository.FindAll(x => x.CurrentMove)?.ToList();
                if (moveList != null && moveList.Count > 0)
                {
                    movesDetails = moveList.First();
                }
                else
                {
                    movesDetails = null;
                }
                return movesDetails;
            }
        }

        /// <summary>
        /// Returns the earliest open move across all tour days, not only the current one. Any
        /// exception is logged by its message and turned into null; this includes a null from
        /// FindAll, which would break the chain below.
        /// </summary>
        public BEMoveDetail GetFirstMoveOfTheDay()
        {
            try
            {
                lock (_lock)
                {
                    BEMoveDetail movesDetails = null;

                    // Drops the four closed statuses (CeaseTransaction, Finished, DryRunFinished,
                    // CouldNotComplete), then sorts by the tuple (tour day, SequenceNo), which
                    // compares the day first and the sequence second. GroupBy keeps groups in the
                    // order of their first element, so flattening leaves the first element as it
                    // was. Example: open moves (day 2, seq 1), (day 1, seq 5), (day 1, seq 3) put
                    // day 1 seq 3 first, and that move is returned.
                    var moveList = _moveDetailRepository.FindAll(x => x.MoveStatus != MoveStatus.CeaseTransaction 
                                                                    && x.MoveStatus != MoveStatus.Finished 
                                                                    && x.MoveStatus != MoveStatus.DryRunFinished
                                                                    && x.MoveStatus != MoveStatus.CouldNotComplete)
                                                        .OrderBy(y => (y.TourDate().Date, y.SequenceNo))
                                                        .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                                                        .SelectMany(g => g).ToList();

                    if (moveList != null && moveList.Count > 0)
                    {
                        movesDetails = moveList.First();
                    }
                    else
                    {
                        movesDetails = null;
                    }
                    return movesDetails;

                }
            }
            catch (Exception e)
            {
                _logger.LogError("GetFirstMoveOfTheDay: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Finds the move to run after currentMove through a chain of queries, each run only when
        /// the one before found nothing; all of them drop the four closed statuses. A null
        /// currentMove is replaced by GetCurrentMove, and if there is still no move the result is
        /// null. Any exception is swallowed and null returned; nothing is logged.
        /// </summary>
        public BEMoveDetail GetNextMoveAsPerSequence(BEMoveDetail currentMove)
        {
            int currentMoveSeqNo = 0;
            try
            {
                if (currentMove == null)
                {
                    currentMove = GetCurrentMove();
                }

                // Taken after GetCurrentMove has released its own hold, so the current move and
                // the follow-up queries are not read in one locked step.
                lock (_lock)
                {
                    BEMoveDetail movesDetails = null;
                    List<BEMoveDetail> moveList = null;

                    if (currentMove != null)
                    {
                        currentMoveSeqNo = currentMove.SequenceNo;
                        // Untripped move (TripNo null): look first at later sequence numbers on
                        // the same tour day, then at any later day. An empty-string TripNo does
                        // not come here; it takes the tripped branch below.
                        if (currentMove.TripNo == null)
                        {

                            // The filter fixes the day, so grouping by day yields one group. The
                            // SequenceNo order survives, and the first element is the lowest later
                            // sequence.
                            moveList = _moveDetailRepository.FindAll(x => (x.SequenceNo > currentMoveSeqNo
                                        && x.TourDate().Date == currentMove.TourDate().Date
                                        && x.MoveStatus != MoveStatus.CeaseTransaction
                                        && x.MoveStatus != MoveStatus.Finished
                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                        && x.MoveStatus != MoveStatus.CouldNotComplete))
                                        .OrderBy(y => y.SequenceNo)
                                        .GroupBy(x => x.TourDate().Date)
                                        .SelectMany(g => g).ToList();

                            if (moveList == null || moveList.Count == 0)
                            {
                                // Later days sorted by (day, SequenceNo), so the first element is
                                // the lowest sequence on the nearest later day. Example: the
                                // current move is day 1 seq 9 with nothing after it; open moves
                                // day 3 seq 1 and day 2 seq 4 give day 2 seq 4.
                                moveList = _moveDetailRepository.FindAll(x => (x.TourDate().Date > currentMove.TourDate().Date
                                        && x.MoveStatus != MoveStatus.CeaseTransaction
                                        && x.MoveStatus != MoveStatus.Finished
                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                        && x.MoveStatus != MoveStatus.CouldNotComplete)).OrderBy(y => (y.TourDate().Date, y.SequenceNo))
                                        .GroupBy(x => x.TourDate().Date)
                                        .SelectMany(g => g).ToList();
                            }
                        }
                        else
                        {
                            // Tripped move: first try later sequence numbers on the same day
                            // within the same trip.
                            moveList = _moveDetailRepository.FindAll(x => (x.SequenceNo > currentMoveSeqNo
                                        && x.TourDate().Date == currentMove.TourDate().Date
                                        && x.MoveStatus != MoveStatus.CeaseTransaction
                                        && x.MoveStatus != MoveStatus.Finished
                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                        && x.MoveStatus != MoveStatus.CouldNotComplete
                                        && x.TripNo == currentMove.TripNo))
                                        .OrderBy(y => y.SequenceNo)
                                        .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                                        .SelectMany(g => g).ToList();

                            if (moveList == null || moveList.Count == 0)
                            {
                                // Runs only when the trip has nothing left. It takes later
                                // sequence numbers on the same day whose TripNo differs, which
                                // includes moves with a null or empty TripNo. Grouping by trip can
                                // reorder the list, but the lowest sequence still comes first
                                // because it opens the first group.
                                moveList = _moveDetailRepository.FindAll(x => (x.SequenceNo > currentMoveSeqNo
                                                                && x.TourDate().Date == currentMove.TourDate().Date
                                                                && x.MoveStatus != MoveStatus.CeaseTransaction
                                                                && x.MoveStatus != MoveStatus.Finished
                                                                && x.MoveStatus != MoveStatus.DryRunFinished
                                                                && x.MoveStatus != MoveStatus.CouldNotComplete
                                                                && x.TripNo != currentMove.TripNo))
                                                                .OrderBy(y => y.SequenceNo)
                                                                .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                                                                .SelectMany(g => g).ToList();
                            }

                            // Whichever of the two queries above produced the list, its first move
                            // is kept only if it directly follows the current one. Example:
                            // current seq 4 in trip T1, with same-day open moves seq 6 in T1 and
                            // seq 5 in T2. The same-trip query finds seq 6, so the other-trip
                            // query is skipped, and because 6 is not 5 the list is dropped and the
                            // search goes on.
                            if (moveList != null && moveList.Count > 0)
                            {
                                if (moveList.First().SequenceNo != currentMoveSeqNo + 1)
                                {
                                    moveList = null;
                                }
                            }


                            if (moveList == null || moveList.Count == 0)
                            {

                                // Same day, later sequence, no trip at all; this result is not
                                // checked for being consecutive. Continuing the example, a seq 7
                                // move with no TripNo would be returned, and the seq 5 move of
                                // trip T2 is never reached because the same-trip query was not
                                // empty.
                                moveList = _moveDetailRepository.FindAll(x => (x.SequenceNo > currentMoveSeqNo
                                                        && x.TourDate().Date == currentMove.TourDate().Date
                                                        && x.MoveStatus != MoveStatus.CeaseTransaction
                                                        && x.MoveStatus != MoveStatus.Finished
                                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                                        && x.MoveStatus != MoveStatus.CouldNotComplete
                                                        && (x.TripNo == null || x.TripNo == "")))
                                                        .OrderBy(y => y.SequenceNo)
                                                        .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                                                        .SelectMany(g => g).ToList();
                            }

                            if (moveList == null || moveList.Count == 0)
                            {
                                // Last resort, the same as the untripped fallback: the earliest
                                // open move on any later tour day.
                                moveList = _moveDetailRepository.FindAll(x => (x.TourDate().Date > currentMove.TourDate().Date
                                                        && x.MoveStatus != MoveStatus.CeaseTransaction
                                                        && x.MoveStatus != MoveStatus.Finished
                                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                                        && x.MoveStatus != MoveStatus.CouldNotComplete))
                                                        .OrderBy(y => (y.TourDate().Date, y.SequenceNo))
                                                        .GroupBy(x => x.TourDate().Date)
                                                        .SelectMany(g => g).ToList();
                            }
                        }
                    }

                    // moveList is still null here when no current move could be found, which gives
                    // a null result.
                    if (moveList != null && moveList.Count > 0)
                    {
                        movesDetails = moveList.First();

                    }
                    else
                    {
                        movesDetails = null;
                    }
                    return movesDetails;
                }

            }
            catch (Exception e)
            {
                var err = e.Message;
                return null;
            }
        }

        /// <summary>
        /// THis method is to get the first move of the trip after the first trip move that is given in the parameters,IF the trip was not assigned 
        /// to that user anymore OR if the tirp id changed, THEN a null value will be returned.
        /// </summary>
        /// <param name="trippedMove"></param>
        /// <returns>null or the new First Trip move </returns>
        public BEMoveDetail GetFirstTrippedMoveForTheDay(BEMoveDetail trippedMove)
        {
            try
            {
                lock (_lock)
                {
                    BEMoveDetail movesDetails = null;
                    List<BEMoveDetail> moveList = null;
                 
                    // Returns the earliest open move of trippedMove's trip across all tour days.
                    // The sort by (day, SequenceNo) runs after the grouping, so the sort alone
                    // decides the order. A null or empty TripNo on the argument matches nothing
                    // and gives null. A null argument throws inside the filter, and the catch
                    // returns null.
                    moveList = _moveDetailRepository.FindAll(x => (x.MoveStatus != MoveStatus.CeaseTransaction
                                                                    && x.MoveStatus != MoveStatus.Finished
                                                                    && x.MoveStatus != MoveStatus.DryRunFinished
                                                                    && x.MoveStatus != MoveStatus.CouldNotComplete
                                                                    && x.TripNo == trippedMove.TripNo
                                                                    && x.TripNo != null
                                                                    && x.TripNo != ""))
                                                        .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                                                        .SelectMany(g => g)
                                                        .OrderBy(y => (y.TourDate().Date, y.SequenceNo)).ToList();

                    if (moveList != null && moveList.Count > 0)
                    {
                        movesDetails = moveList.First();

                    }
                    else
                    {
                        movesDetails = null;
                    }
                    return movesDetails;

                }
            }
            catch (Exception e)
            {
                // Errors from this method are written under the GetLastFinishedMove label, so
                // search the log for that name.
                _logger.LogError("GetLastFinishedMove: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// THis method is to get the previous move of the trip after the first trip move that is given in the parameters,
        /// </summary>
        /// <param name="move"></param>
        public BEMoveDetail GetPreviousTrippedMove(BEMoveDetail move)
        {
            // Returns the move with the highest SequenceNo below move's, among moves with the same
            // TripNo and a tour day no later than move's. Only DryRunFinished is dropped, so
            // finished and ceased moves count. A null TripNo matches every move whose TripNo is
            // also null. A null move gives null without running a query.
            int currentMoveSeqNo = 0;
            try
            {

                lock (_lock)
                {
                    BEMoveDetail movesDetails = null;
                    List<BEMoveDetail> moveList = null;

                    if (move != null)
                    {
                        currentMoveSeqNo = move.SequenceNo;
                        // Sorted by SequenceNo alone, so a move from an earlier day can win over
                        // one from the same day. Example: move seq 5 in trip T1 on day 2; T1 moves
                        // seq 4 on day 1 and seq 3 on day 2 give seq 4.
                        moveList = _moveDetailRepository.FindAll(x => (x.SequenceNo < currentMoveSeqNo
                                        && x.TourDate().Date <= move.TourDate().Date
                                        && x.MoveStatus != MoveStatus.DryRunFinished
                                        && x.TripNo == move.TripNo))
                                        .OrderBy(y => y.SequenceNo).ToList();

                    }

                    if (moveList != null && moveList.Count > 0)
                    {
                        // Last of an ascending sort is the nearest lower sequence.
                        movesDetails = moveList.Last();

                    }
                    else
                    {
                        movesDetails = null;
                    }
                    return movesDetails;
                }

            }
            catch (Exception e)
            {
                _logger.LogError("GetPreviousTrippedMove: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Api to Get all available move details
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BEMoveDetail> GetAllMoves()
        {
            lock (_lock)
            {
                // Materialized under the lock, so callers iterate over a copy and not over a live
                // query.
                return _moveDetailRepository.GetAll().ToList();
            }

        }

        /// <summary>
        /// Api to remove all moves from database
        /// </summary>
        public void RemoveAllMoves()
        {
            // Holds the lock for the whole sweep; GetAllMoves and RemoveMove take it again on the
            // same thread. The list is a materialized copy, so deleting during the loop does not
            // disturb it. If one delete throws, the exception is rethrown and the moves after it
            // stay in the repository.
            lock (_lock)
            {
                var allMoveList = GetAllMoves();
                foreach (var move in allMoveList)
                {
                    RemoveMove(move);
                }
            }
        }

        /// <summary>
        /// Get LAst Finished move
        /// </summary>
        /// <returns></returns>
        public BEMoveDetail GetLastFinishedMove()
        {
            try
            {
                lock (_lock)
                {
                    // Only CeaseTransaction and Finished count as finished here; DryRunFinished
                    // and CouldNotComplete are ignored. The latest by TimeFinishMove, in that
                    // property's own ordering, is taken, and FirstOrDefault gives null when
                    // nothing matches.
                    return _moveDetailRepository
                        .FindAll(x => (x.MoveStatus == MoveStatus.CeaseTransaction 
                            || x.MoveStatus == MoveStatus.Finished))
                         .OrderByDescending(y => y.TimeFinishMove)
                         .FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                _logger.LogError("GetLastFinishedMove(): " + e.Message);
                return null;
            }
        }

        public IEnumerable<string> GetExternalMoveIdsInTheTrip(string tripId, int seqNum)
        {
            lock (_lock)
            {
                // An empty or null tripId makes the predicate false for every move, so the result
                // is empty rather than every untripped move. seqNum itself is included (>=). With
                // the same arguments, GetPreviousMovOfTheSelectedMoveInTheTrip returns the rest of
                // the trip, so the two methods split the trip at seqNum. No date or status filter
                // is applied.
                return _moveDetailRepository.FindAll(move => !string.IsNullOrEmpty(tripId) && !string.IsNullOrEmpty(move.TripNo) && move.TripNo == tripId && move.SequenceNo >= seqNum)?.Select(g => g.ExternalMoveId).ToList();
            }
        }

        public IEnumerable<string> GetPreviousMovOfTheSelectedMoveInTheTrip(string tripId, int seqNum)
        {
            lock (_lock)
            {
                // Strictly below seqNum. Example: trip T1 holds seq 1, 2 and 3 and seqNum is 2;
                // this returns the id of seq 1, and GetExternalMoveIdsInTheTrip returns seq 2 and
                // 3.
                return _moveDetailRepository.FindAll(move => !string.IsNullOrEmpty(tripId) && !string.IsNullOrEmpty(move.TripNo) && move.TripNo == tripId && move.SequenceNo < seqNum)?.Select(g => g.ExternalMoveId).ToList();
            }
        }

        public void RemoveMoves(IEnumerable<string> externalMoveIds)
        {
            lock (_lock)
            {
                // Null or empty input does nothing. Contains is evaluated once per stored move, so
                // a lazily produced sequence is enumerated again each time. Ids with no stored
                // move are ignored, and a duplicated id still deletes its move only once.
                if (externalMoveIds != null && externalMoveIds.Any())
                {
                    // Materialized before deleting, so the loop never enumerates a query over data
                    // it is changing.
                    var movesToBeRemoved = _moveDetailRepository.FindAll(move => externalMoveIds.Contains(move.ExternalMoveId)).ToList();
                    foreach (var bE in movesToBeRemoved)
                    {
                        RemoveMove(bE);
                    }
                }
            }
        }

        public void AddMoves(List<BEMoveDetail> bEMoves)
        {
            lock (_lock)
            {
                // Adds moves one at a time while the lock is held; AddMove takes it again. A
                // failure stops the loop once AddMove has logged and rethrown, and the moves added
                // before it stay stored. A null list throws NullReferenceException.
                foreach (var t in bEMoves)
                {
                    AddMove(t);
                }
            }
        }

        /// <summary>
        /// Fills only DwellTime on a new BEOrder and takes no lock. dateTemp is the current time as
        /// text in MM/dd/yyyy HH:mm. A null move returns the empty order, and a move with no TripNo
        /// goes to the single-move rule. A tripped move is placed within its trip for the same tour
        /// day. When no rule matches, DwellTime stays unset.
        /// </summary>
        public BEOrder GetDwellTimeBEOrder(BEMoveDetail bEMoveDetail, string dateTemp)
        {
            BEOrder bEOrder = new BEOrder();
            string[] formats = { "MM/dd/yyyy HH:mm" };
            List<BEMoveDetail> bEMoveDetailsAtSameStatus = new List<BEMoveDetail>();
            List<BEMoveDetail> bEMoveDetailsInTheSameTrip = new List<BEMoveDetail>();
            BEMoveDetail onGoingMoveDetailFirstTripped = new BEMoveDetail();
            BEMoveDetail lastBEMoveDetail = new BEMoveDetail();

            if (bEMoveDetail != null)
            {
                if (!string.IsNullOrEmpty(bEMoveDetail.TripNo))
                {
                    // The trip's moves on the same tour day, ordered by SequenceNo. Only
                    // DryRunFinished and CouldNotComplete are dropped, so finished moves remain
                    // and the first element is the trip's first move even after it is done. Trip
                    // and day are fixed by the filter, so the grouping forms one group.
                    bEMoveDetailsAtSameStatus = _moveDetailRepository.FindAll(
                                                                        x => (
                                                                            (x.TripNo == bEMoveDetail.TripNo) &&
                                                                            (x.TourDate().Date == bEMoveDetail.TourDate().Date) &&
                                                                            (x.MoveStatus != MoveStatus.DryRunFinished) &&
                                                                            (x.MoveStatus != MoveStatus.CouldNotComplete)

                                                                        )).OrderBy(y => y.SequenceNo)
                        .GroupBy(x => new {x.TourDate().Date, x.TripNo})
                        .SelectMany(g => g).ToList();

                    if (bEMoveDetailsAtSameStatus.Count > 0)
                    {
                        onGoingMoveDetailFirstTripped = bEMoveDetailsAtSameStatus.First();

                        // Every trip move after the first, still in sequence order. Its count
                        // picks the case below: 0 means a one-move trip, more than 1 a longer trip
                        // searched by index, and exactly 1 the final else.
                        bEMoveDetailsInTheSameTrip = bEMoveDetailsAtSameStatus.FindAll(x => x.SequenceNo > onGoingMoveDetailFirstTripped.SequenceNo)
                            .OrderBy(y => y.SequenceNo)
                            .GroupBy(x => new {x.TourDate().Date, x.TripNo})
                            .SelectMany(g => g).ToList();

                        //For the first move in a Trip
                        if (onGoingMoveDetailFirstTripped.ExternalMoveId == bEMoveDetail.ExternalMoveId &&
                            bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                        {
                            // First move being loaded: the dwell runs from its arrival at origin
                            // to dateTemp and is keyed by its OriginId. Later branches never
                            // overwrite this, because the first move is not among the followers
                            // and, in the one-follower case, its sequence is not greater than
                            // itself.
                            bEOrder.DwellTime = new DwellTimeCalc()
                            {
                                LocationKey = bEMoveDetail.OriginId,
                                DwellTime = DwellTimeCalculatedMinutes(
                                    onGoingMoveDetailFirstTripped.TimeArrivalOrig,
                                    dateTemp,
                                    formats)
                            };

                            Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : 1st TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetail.ExternalMoveId} - Event_OD");
                        }

                        if (bEMoveDetailsInTheSameTrip.Count == 0)
                        {
                            // A one-move trip being unloaded is measured from its arrival at
                            // destination. An empty TimeArrivalDest leaves DwellTime unset here;
                            // the ArrivalDeparture version sets it to 0 in the same case.
                            if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer &&
                                !string.IsNullOrEmpty(bEMoveDetail.TimeArrivalDest))
                            {
                                bEOrder.DwellTime = new DwellTimeCalc()
                                {
                                    LocationKey = bEMoveDetail.DestinationId,
                                    DwellTime = DwellTimeCalculatedMinutes(
                                        bEMoveDetail.TimeArrivalDest,
                                        dateTemp,
                                        formats)
                                };

                                Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : 1st TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetail.ExternalMoveId} - Event_DD");
                                Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : Only One WO in a trip");
                            }
                        } else if (bEMoveDetailsInTheSameTrip.Count > 1)
                        {
                            // Finds the move among the followers; i is its position there, so i ==
                            // 0 is the trip's second move.
                            for (int i = 0; i < bEMoveDetailsInTheSameTrip.Count; i++)
                            {
                                if (bEMoveDetailsInTheSameTrip[i].ExternalMoveId == bEMoveDetail.ExternalMoveId)
                                {
                                    if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                                    {

                                        string timeArrivalDest = string.Empty; string destinationId_2 = string.Empty;
                                        // Loading at position i is measured from when the previous
                                        // move reached its destination: the first move for i == 0,
                                        // otherwise the follower at i - 1. Example: trip moves seq
                                        // 1, 2, 3; loading seq 3 gives i = 1 and uses seq 2's
                                        // TimeArrivalDest and DestinationId. The key is that
                                        // destination, not this move's OriginId.
                                        if (i == 0)
                                        {
                                            timeArrivalDest = onGoingMoveDetailFirstTripped.TimeArrivalDest;
                                            destinationId_2 = onGoingMoveDetailFirstTripped.DestinationId;
                                        }
                                        else
                                        {
                                            timeArrivalDest = bEMoveDetailsInTheSameTrip[i - 1].TimeArrivalDest;
                                            destinationId_2 = bEMoveDetailsInTheSameTrip[i - 1].DestinationId;
                                        }
                                        bEOrder.DwellTime = new DwellTimeCalc()
                                        {
                                            LocationKey = destinationId_2,
                                            DwellTime = DwellTimeCalculatedMinutes(
                                                timeArrivalDest, dateTemp, formats)
                                        };
                                        Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                            $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetailsInTheSameTrip[i].ExternalMoveId} - Move {i} in TrippedMoves - Event_OD");
                                    }
                                    else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer &&
                                             i == bEMoveDetailsInTheSameTrip.Count - 1)
                                    {
                                        // Only the last move of the trip gets a destination dwell
                                        // when unloading; unloading a middle move leaves DwellTime
                                        // unset.
                                        bEOrder.DwellTime = new DwellTimeCalc()
                                        {
                                            LocationKey = bEMoveDetail.DestinationId,
                                            DwellTime = DwellTimeCalculatedMinutes(
                                                bEMoveDetail.TimeArrivalDest,
                                                dateTemp,
                                                formats)
                                        };

                                        Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                            $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetailsInTheSameTrip[i].ExternalMoveId} - Move {i} in TrippedMoves - Event_OD");
                                    }
                                }
                            }

                        }
                        else
                        {

                            // Exactly one follower. First throws InvalidOperationException when
                            // the move is missing from the same-day list, for example when it is
                            // DryRunFinished, and nothing here catches it.
                            lastBEMoveDetail = bEMoveDetailsAtSameStatus.FindAll(x => x.ExternalMoveId == bEMoveDetail.ExternalMoveId).First();
                            // True only for the follower itself. For the first move this is false,
                            // so the DwellTime it got earlier stands.
                            if (lastBEMoveDetail.SequenceNo > onGoingMoveDetailFirstTripped.SequenceNo)
                            {
                                if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                                {
                                    // Loading the second move is measured from the first move's
                                    // TimeArrivalDest but keyed by this move's OriginId; the
                                    // longer-trip case keys by the previous destination instead.
                                    bEOrder.DwellTime = new DwellTimeCalc()
                                    {
                                        LocationKey = bEMoveDetail.OriginId,
                                        DwellTime = DwellTimeCalculatedMinutes(onGoingMoveDetailFirstTripped.TimeArrivalDest, dateTemp,
                                            formats)
                                    };
                                    Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                        $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} - Last WO {lastBEMoveDetail.ExternalMoveId} - Event_OD ");
                                }
                                else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer)
                                {
                                    bEOrder.DwellTime = new DwellTimeCalc()
                                    {
                                        LocationKey = bEMoveDetail.DestinationId,
                                        DwellTime = DwellTimeCalculatedMinutes(
                                            bEMoveDetail.TimeArrivalDest,
                                            dateTemp,
                                            formats)
                                    };
                                    Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                        $"Dwell time calculation : Tripped {bEMoveDetail.TripNo} - Last WO {lastBEMoveDetail.ExternalMoveId} - Event_DD ");
                                }
                            }
                        }
                    }

                }
                else 
                {
                    // Untripped: the result comes entirely from the single-move rule, which reads
                    // only this move's own timestamps.
                    bEOrder = GetDwellTimeBEOrderForSingleWO_FirstTrippedWO(bEMoveDetail, dateTemp);
                }
            }
            
            return bEOrder;
        }
        /// <summary>
        /// Loading is measured from TimeArrivalOrig and keyed by OriginId; unloading from
        /// TimeArrivalDest and keyed by DestinationId. Any other state returns an order with
        /// DwellTime unset. A null move throws on the first CurrentState call; GetDwellTimeBEOrder
        /// only calls this with a non-null move.
        /// </summary>
        public BEOrder GetDwellTimeBEOrderForSingleWO_FirstTrippedWO(BEMoveDetail bEMoveDetail, string dateTemp)
        {
            BEOrder bEOrder = new BEOrder();
            string[] formats = { "MM/dd/yyyy HH:mm" };
            if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
            {
                bEOrder.DwellTime = new DwellTimeCalc()
                {
                    LocationKey = bEMoveDetail.OriginId,
                    DwellTime = DwellTimeCalculatedMinutes(bEMoveDetail.TimeArrivalOrig,
                        dateTemp,
                        formats)
                };

                Infrastructure.Infrastructure.Logger.Current.LogInfo(
                    $"Dwell time calculation : Non-Tripped WO {bEMoveDetail.ExternalMoveId} - Event_OD");
            }
            else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer)
            {
                bEOrder.DwellTime = new DwellTimeCalc()
                {
                    LocationKey = bEMoveDetail.DestinationId,
                    DwellTime = DwellTimeCalculatedMinutes(
                        bEMoveDetail.TimeArrivalDest,
                        dateTemp,
                        formats)
                };

                Infrastructure.Infrastructure.Logger.Current.LogInfo(
                    $"Dwell time calculation : Non-Tripped WO {bEMoveDetail.ExternalMoveId} - Event_DD");
            }
            return bEOrder;
        }

        /// <summary>
        /// Same case analysis as GetDwellTimeBEOrder, written into a BEArrivalDeparture. The one
        /// difference in the rules is the one-move unload case, which here does not require
        /// TimeArrivalDest and so records 0 minutes when it is empty. A null move returns the empty
        /// record.
        /// </summary>
        public BEArrivalDeparture GetDwellTimeBEArrivalDeparture(BEMoveDetail bEMoveDetail, string dateTemp)
        {
            BEArrivalDeparture bEArrivalDeparture = new BEArrivalDeparture();
            string[] formats = { "MM/dd/yyyy HH:mm" };
            List<BEMoveDetail> bEMoveDetailsAtSameStatus = new List<BEMoveDetail>();
            List<BEMoveDetail> bEMoveDetailsInTheSameTrip = new List<BEMoveDetail>();
            BEMoveDetail onGoingMoveDetailFirstTripped = new BEMoveDetail();
            BEMoveDetail lastBEMoveDetail = new BEMoveDetail();

            if (bEMoveDetail != null)
            {
                if (!string.IsNullOrEmpty(bEMoveDetail.TripNo))
                {
                    // Same-day moves of the trip in sequence order, with only DryRunFinished and
                    // CouldNotComplete dropped; the first element is the trip's first move.
                    bEMoveDetailsAtSameStatus = _moveDetailRepository.FindAll(
                                                                        x => ((x.TripNo == bEMoveDetail.TripNo) &&
                                                                             (x.TourDate().Date == bEMoveDetail.TourDate().Date) &&
                                                                             (x.MoveStatus != MoveStatus.DryRunFinished) &&
                                                                             (x.MoveStatus != MoveStatus.CouldNotComplete)

                                                                        )).OrderBy(y => y.SequenceNo)
                        .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                        .SelectMany(g => g).ToList();

                    if (bEMoveDetailsAtSameStatus.Count > 0)
                    {
                        onGoingMoveDetailFirstTripped = bEMoveDetailsAtSameStatus.First();
                        bEMoveDetailsInTheSameTrip = bEMoveDetailsAtSameStatus.FindAll(x => x.SequenceNo > onGoingMoveDetailFirstTripped.SequenceNo)
                            .OrderBy(y => y.SequenceNo)
                            .GroupBy(x => new { x.TourDate().Date, x.TripNo })
                            .SelectMany(g => g).ToList();

                        //For the first move in a Trip
                        if (onGoingMoveDetailFirstTripped.ExternalMoveId == bEMoveDetail.ExternalMoveId &&
                            bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                        {
                            bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                            {
                                LocationKey = bEMoveDetail.OriginId,
                                DwellTime = DwellTimeCalculatedMinutes(
                                    onGoingMoveDetailFirstTripped.TimeArrivalOrig,
                                    dateTemp,
                                    formats)
                            };

                            Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                $"Dwell time calculation : 1st TrippedMove TripNo -{bEMoveDetail.TripNo} WO-{bEMoveDetail.ExternalMoveId} - Event_OD");
                        }

                        if (bEMoveDetailsInTheSameTrip.Count == 0)
                        {
                            // No check for an empty TimeArrivalDest here.
                            // DwellTimeCalculatedMinutes returns 0 for it, so DwellTime is set to
                            // 0 instead of being left unset.
                            if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer)
                            {
                                bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                                {
                                    LocationKey = bEMoveDetail.DestinationId,
                                    DwellTime = DwellTimeCalculatedMinutes(
                                        bEMoveDetail.TimeArrivalDest,
                                        dateTemp,
                                        formats)
                                };

                                Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : 1st TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetail.ExternalMoveId} - DD");
                                Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : Only One WO in a trip");
                            }
                        }
                        else if (bEMoveDetailsInTheSameTrip.Count > 1)
                        {
                            for (int i = 0; i < bEMoveDetailsInTheSameTrip.Count; i++)
                            {
                                if (bEMoveDetailsInTheSameTrip[i].ExternalMoveId == bEMoveDetail.ExternalMoveId)
                                {
                                    if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                                    {
                                        string timeArrivalDest = string.Empty; string destinationId_2 = string.Empty;

                                        // As in the order version, loading the follower at i uses
                                        // the previous move's destination arrival and key: the
                                        // first move when i == 0.
                                        if (i == 0)
                                        {
                                            timeArrivalDest = onGoingMoveDetailFirstTripped.TimeArrivalDest;
                                            destinationId_2 = onGoingMoveDetailFirstTripped.DestinationId;
                                        }
                                        else
                                        {
                                            timeArrivalDest = bEMoveDetailsInTheSameTrip[i - 1].TimeArrivalDest;
                                            destinationId_2 = bEMoveDetailsInTheSameTrip[i - 1].DestinationId;
                                        }

                                        bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                                        {
                                            LocationKey = destinationId_2,
                                            DwellTime = DwellTimeCalculatedMinutes(
                                                timeArrivalDest,
                                                dateTemp,
                                                formats)
                                        };

                                        Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                            $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetailsInTheSameTrip[i].ExternalMoveId} - Move {i} in TrippedMoves - Event_OD");


                                    }
                                    else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer && i == bEMoveDetailsInTheSameTrip.Count - 1)
                                    {

                                        bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                                        {
                                            LocationKey = bEMoveDetail.DestinationId,
                                            DwellTime = DwellTimeCalculatedMinutes(
                                                bEMoveDetail.TimeArrivalDest,
                                                dateTemp,
                                                formats)
                                        };

                                        Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                            $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} WO {bEMoveDetailsInTheSameTrip[i].ExternalMoveId} - Move {i} in TrippedMoves - Event_DD ");
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Exactly one follower. First throws InvalidOperationException if the
                            // move is not in the same-day list, and the exception is not caught.
                            lastBEMoveDetail = bEMoveDetailsAtSameStatus.FindAll(x => x.ExternalMoveId == bEMoveDetail.ExternalMoveId).First();
                            if (lastBEMoveDetail.SequenceNo > onGoingMoveDetailFirstTripped.SequenceNo)
                            {
                                if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
                                {

                                    bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                                    {
                                        LocationKey = bEMoveDetail.OriginId,
                                        DwellTime = DwellTimeCalculatedMinutes(onGoingMoveDetailFirstTripped.TimeArrivalDest, dateTemp,
                                            formats)
                                    };

                                    Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                        $"Dwell time calculation : TrippedMove  TripNo {bEMoveDetail.TripNo} - Last Move {lastBEMoveDetail.ExternalMoveId} - Event_OD ");
                                }
                                else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer)
                                {

                                    bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                                    {
                                        LocationKey = bEMoveDetail.DestinationId,
                                        DwellTime = DwellTimeCalculatedMinutes(
                                            bEMoveDetail.TimeArrivalDest,
                                            dateTemp,
                                            formats)
                                    };

                                    Infrastructure.Infrastructure.Logger.Current.LogInfo(
                                        $"Dwell time calculation : TrippedMove TripNo {bEMoveDetail.TripNo} - Last Move {lastBEMoveDetail.ExternalMoveId} - Event_DD ");
                                }
                            }
                        }
                    }

                }
                else
                {
                    bEArrivalDeparture = GetDwellTimeBEArrivalDepartureForSingleWO_FirstTrippedWO(bEMoveDetail, dateTemp);
                }
            }
            return bEArrivalDeparture;
        }
        /// <summary>
        /// Mirror of GetDwellTimeBEOrderForSingleWO_FirstTrippedWO for BEArrivalDeparture: origin
        /// arrival when loading, destination arrival when unloading, and DwellTime unset in any
        /// other state.
        /// </summary>
        public BEArrivalDeparture GetDwellTimeBEArrivalDepartureForSingleWO_FirstTrippedWO(BEMoveDetail bEMoveDetail, string dateTemp)
        {
            BEArrivalDeparture bEArrivalDeparture = new BEArrivalDeparture();
            string[] formats = { "MM/dd/yyyy HH:mm" };

            if (bEMoveDetail.CurrentState() == MoveStatus.LoadContainer)
            {

                bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                {
                    LocationKey = bEMoveDetail.OriginId,
                    DwellTime = DwellTimeCalculatedMinutes(
                        bEMoveDetail.TimeArrivalOrig,
                        dateTemp,
                        formats)
                };
                
                Infrastructure.Infrastructure.Logger.Current.LogInfo(
                    $"Dwell time calculation : Non-Tripped WO {bEMoveDetail.ExternalMoveId} - Event_OD");
            }
            else if (bEMoveDetail.CurrentState() == MoveStatus.UnloadContainer)
            {
                bEArrivalDeparture.DwellTime = new DwellTimeCalc()
                {
                    LocationKey = bEMoveDetail.DestinationId,
                    DwellTime = DwellTimeCalculatedMinutes(
                        bEMoveDetail.TimeArrivalDest,
                        dateTemp,
                        formats)
                };

                Infrastructure.Infrastructure.Logger.Current.LogInfo($"Dwell time calculation : Non-Tripped WO {bEMoveDetail.ExternalMoveId} - Event_DD");
            }
            return bEArrivalDeparture;
        }

        /// <summary>
        /// Whole minutes from arrivalOrDepartureDate to currentDateTime, never negative. Both
        /// strings are parsed with the given formats under the invariant culture. A null or empty
        /// start returns 0 and writes a log line.
        /// </summary>
        public int DwellTimeCalculatedMinutes(string arrivalOrDepartureDate, string currentDateTime, string[] formats)
        {
            var DwellTimeCalculatedMinutes = 0;
            if (string.IsNullOrEmpty(arrivalOrDepartureDate))
            {
                Infrastructure.Infrastructure.Logger.Current.LogInfo(
                        $"Dwell time calculation : Returns Zero - Empty originArrival/destinationArrivalDate");
                return 0;
            }
            DateTime previousDateTime;

            // The TryParseExact results are ignored, and a string that does not match leaves
            // DateTime.MinValue. An unparsable current time therefore gives a negative span and 0,
            // while an unparsable start gives a very large positive count.
            DateTime.TryParseExact(arrivalOrDepartureDate, formats, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out previousDateTime);

            DateTime tempDateTime;
            DateTime.TryParseExact(currentDateTime, formats, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out tempDateTime);

            // Example: a start of 08:10 and a current time of 09:45 on the same day give 95.0
            // minutes; a start of 10:00 and a current time of 09:30 give -30, reported as 0.
            double DwellTimeCalculatedDoubleMinutes = (tempDateTime - previousDateTime).TotalMinutes;

            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour. The minute-only format already makes the span a whole number of minutes.
            if (DwellTimeCalculatedDoubleMinutes > 0)
                DwellTimeCalculatedMinutes = Convert.ToInt32(DwellTimeCalculatedDoubleMinutes);
            else
                DwellTimeCalculatedMinutes = 0;
            return DwellTimeCalculatedMinutes;
        }

        #endregion
    }
}
