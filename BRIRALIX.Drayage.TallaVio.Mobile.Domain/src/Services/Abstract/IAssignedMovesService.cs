/*
 * Contract for assigned moves: fetch a user's list, read the current move or set it by id, and
 * delete a move, which returns a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IAssignedMovesService
    {
        Task<List<BEMoveDetail>> GetAssignedMoves(string username);

        Task<BEMoveDetail> GetCurrentMove();

        Task<BEMoveDetail> SetCurrentMove(int id);

        Task<List<BEMoveDetail>> DeleteMove(int id);
    }
}
