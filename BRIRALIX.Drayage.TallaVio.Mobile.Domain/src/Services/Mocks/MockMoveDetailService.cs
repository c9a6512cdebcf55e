/*
 * Reads move details from the shared MockSqlQueries.LstBeMoveDetail list.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockMoveDetailService : IMoveDetailService
    {


        public Task<MoveDetailManual> getMoveDetailManual(string step)
        {
            return null;
        }

        public Task<BEMoveDetail> getMoveDetails()
        {

            // Returns the first move flagged CurrentMove, or null when none is flagged, so callers
            // must handle a null move.
            return Task.FromResult(MockSqlQueries.LstBeMoveDetail.Find(x => x.CurrentMove == true));
        }
    }
}
