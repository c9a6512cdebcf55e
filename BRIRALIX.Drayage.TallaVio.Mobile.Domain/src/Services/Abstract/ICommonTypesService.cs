/*
 * Contract with one call, GetAll, that returns a BEDocumentTypeList asynchronously.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ICommonTypesService
    {
        Task<BEDocumentTypeList> GetAll();
    }
}
