/*
 * Contract to list a user's completed moves and to delete one by id, which returns a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ICompletedMovesService
    {
        Task<List<BEMoveDetail>> GetCompletedMoves(string username);

        Task<List<BEMoveDetail>> DeleteMove(int id);
    }
}
