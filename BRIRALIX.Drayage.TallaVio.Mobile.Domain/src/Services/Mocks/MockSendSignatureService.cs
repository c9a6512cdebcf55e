/*
 * Gives signature screens the current move from the shared MockSqlQueries.LstBeMoveDetail list,
 * synchronously, or null when none is flagged. Sending a signature is not supported here, and any
 * call throws NotSupportedException.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockSendSignatureService : ISendSignatureService
    {
        public BEMoveDetail GetMoveDetail()
        {
            return MockSqlQueries.LstBeMoveDetail.Find(x => x.CurrentMove == true);
        }

        public Task<BEResult> sendsignature(string username, string password, BESignature beSignature, double lat, double lon)
        {
            throw new System.NotSupportedException();
        }
    }
}
