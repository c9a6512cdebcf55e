/*
 * Contract to read a BEMoveDetail with no arguments, and a MoveDetailManual for a given step
 * string.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IMoveDetailService
    {
        Task<BEMoveDetail> getMoveDetails();

        Task<MoveDetailManual> getMoveDetailManual(string step);
    }
}
