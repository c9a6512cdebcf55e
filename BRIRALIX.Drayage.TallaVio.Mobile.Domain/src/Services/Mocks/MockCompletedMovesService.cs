/*
 * Serves completed moves from the shared MockSqlQueries.LstBeMoveDetail list, treating a move as
 * completed once FinishMove is set. This is the opposite filter to the assigned-moves mock over
 * the same list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockCompletedMovesService : ICompletedMovesService
    {
        public Task<List<BEMoveDetail>> GetCompletedMoves(string username)
        {
            return Task.FromResult(MockSqlQueries.LstBeMoveDetail.Where(x => x.FinishMove != null).ToList());
        }

        public Task<List<BEMoveDetail>> DeleteMove(int id)
        {
            var lst = MockSqlQueries.LstBeMoveDetail;
            // An unknown id makes Find yield null, so Remove changes nothing. The whole list is
            // returned, unfinished moves included.
            lst.Remove(lst.Find(x => x.MoveId == id));
            return Task.FromResult(lst);
        }
    }
}
