/*
 * Contract to send a BESignature with credentials and position, and to read a BEMoveDetail
 * synchronously.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ISendSignatureService
    {
        Task<BEResult> sendsignature(string username, string password, BESignature beSignature, double lat, double lon);

        BEMoveDetail GetMoveDetail();
    }
}
