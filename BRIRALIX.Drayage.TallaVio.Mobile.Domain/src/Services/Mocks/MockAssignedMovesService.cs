/*
 * Serves assigned moves from the shared MockSqlQueries.LstBeMoveDetail list, counting a move as
 * assigned while its FinishMove is null. SetCurrentMove and DeleteMove change that shared list in
 * place, so every other reader of it sees the effect.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockAssignedMovesService : IAssignedMovesService
    {
        public Task<List<BEMoveDetail>> GetAssignedMoves(string username)
        {
            return Task.FromResult(MockSqlQueries.LstBeMoveDetail.Where(x => x.FinishMove == null).ToList());
        }

        public Task<BEMoveDetail> SetCurrentMove(int id)
        {
            var lst = MockSqlQueries.LstBeMoveDetail;
            // One move must already be flagged current and one must have the given id, because
            // Find returns null otherwise. Clearing the old flag before setting the new one keeps
            // a single flagged move.
            lst.Find(x => x.CurrentMove == true).CurrentMove = false;
            lst.Find(x => x.MoveId == id).CurrentMove = true;
            return Task.FromResult(lst.Find(x => x.CurrentMove == true));
        }

        public Task<BEMoveDetail> GetCurrentMove()
        {
            return Task.FromResult(MockSqlQueries.LstBeMoveDetail.Find(x => x.CurrentMove == true));
        }

        public Task<List<BEMoveDetail>> DeleteMove(int id)
        {
            var lst = MockSqlQueries.LstBeMoveDetail;
            lst.Remove(lst.Find(x => x.MoveId == id));
            return Task.FromResult(lst);
        }
    }
}
