/*
 * Contract with a single call that returns a BEPieceTypeCommodities asynchronously.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IGetPieceTypeAndComm
    {
        Task<BEPieceTypeCommodities> getPieceTypeAndComm();
    }
}
