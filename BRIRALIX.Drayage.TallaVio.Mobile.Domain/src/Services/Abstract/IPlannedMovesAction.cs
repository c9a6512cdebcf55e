/*
 * Contract around accept and reject operations. SendAcceptReject returns a BEResult
 * asynchronously, while storing an operation, saving the list and reading planned moves are
 * synchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IPlannedMovesAction
    {
        Task<BEResult> SendAcceptReject(AcceptRejectOperation operation);

        void StoreAcceptReject(AcceptRejectOperation operation);

        List<BEAcceptReject> GetPlannedMoves();

        void SaveList(AcceptRejectOperation operation);
    }
}
