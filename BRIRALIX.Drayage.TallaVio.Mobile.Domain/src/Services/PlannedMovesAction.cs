/*
 * Handles the driver's accept or reject answer for planned moves, which are those the move store
 * returns under status "P". GetPlannedMoves turns them into BEAcceptReject entries for an
 * AcceptRejectTask with activity code "AR". SendAcceptReject tries that task online at once
 * through TaskManager and leaves local moves as they are. StoreAcceptReject instead queues the
 * task for store-and-forward and then applies the answer locally through SaveList. The request
 * list is built before SaveList runs, because accepting rewrites each move's status and rejecting
 * removes the moves.
 */
using System.Collections.Generic;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class PlannedMovesAction : IPlannedMovesAction
    {
        private readonly IReadMove _readMove;
        private readonly IPersistentStorageManager _storageManager;
        private readonly IUserRepository _userRepository;
        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;

        public PlannedMovesAction(IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
                                  IPersistentStorageManager storageManager,
                                  IUserRepository userRepository,
                                  IReadMove readMove)
        {
            _storageManager = storageManager;
            _userRepository = userRepository;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _readMove = readMove;
        }

        public async Task<BEResult> SendAcceptReject(AcceptRejectOperation operation)
        {
            var lstUpdateRequest = GetPlannedMoves();
            AcceptRejectTask task = new AcceptRejectTask();
            // The task is passed by ref, so the provider can fill in or replace it before the
            // request fields are set.
            _webServiceCallingInfomationProvider.FillTaskDefinition<AcceptRejectTask>(ref task);
            task.AcceptRejectListRequest = lstUpdateRequest;
            task.ActivityCode = "AR";
            task.Operation = operation;
            // Returns whatever TryExecuteOnline yields; no local move changes here, whether the
            // call succeeds or not.
            return await TaskManager.Current.TryExecuteOnline<BEResult>(task);
        }

        public List<BEAcceptReject> GetPlannedMoves()
        {
            var result = new List<BEAcceptReject>();
            var lstMoveDetails = _readMove.GetMoveList("P");
            var count = 0;

            // Every entry's UnitNumber is the decrypted driverId of the user stored under
            // "UserName", so that user must be stored before this runs.
            var user = _userRepository.FindByKey("UserName");

            foreach (var beMoveDetail in lstMoveDetails)
            {
                // Index counts from zero in list order: planned moves 10 and 12 give entries (10,
                // 0) and (12, 1).
                result.Add(new BEAcceptReject
                {
                    MoveId = beMoveDetail.MoveId,
                    Index = count,
                    UnitNumber = Crypto.Decrypt(user.driverId)
                });
                count++;
            }

            return result;
        }

        public void SaveList(AcceptRejectOperation operation)
        {

            // Accept sets each planned move's status to "A" and saves it. Reject deletes each
            // planned move from the store. Any other operation value leaves the moves untouched.
            var lstMoveDetails = _readMove.GetMoveList("P");

            foreach (var beMoveDetail in lstMoveDetails)
            {
                switch (operation)
                {
                    case AcceptRejectOperation.Accept:
                        beMoveDetail.MoveStatus = "A";
                        _readMove.UpdateMove(beMoveDetail);
                        break;
                    case AcceptRejectOperation.Reject:
                        _readMove.RemoveMove(beMoveDetail);
                        break;
                }
            }
        }


        public void StoreAcceptReject(AcceptRejectOperation operation)
        {

            // When the ManualAcceptReject setting is true, nothing is queued and no local move
            // changes.
            if (_storageManager.ReadValue<bool>("ManualAcceptReject"))
            {
                return;
            }

            var lstUpdateRequest = GetPlannedMoves();

            // With no planned moves, no task is registered and SaveList is skipped.
            if (lstUpdateRequest.Count == 0)
            {
                return;
            }

            AcceptRejectTask task = new AcceptRejectTask();

            _webServiceCallingInfomationProvider.FillTaskDefinition<AcceptRejectTask>(ref task);

            task.AcceptRejectListRequest = lstUpdateRequest;
            task.ActivityCode = "AR";
            task.Operation = operation;
            // The task is queued for later sending rather than run now. SaveList follows so the
            // local store matches the answer already queued.
            TaskManager.Current.RegisterStoreAndForward(task);

            SaveList(operation);
        }

    }
}
