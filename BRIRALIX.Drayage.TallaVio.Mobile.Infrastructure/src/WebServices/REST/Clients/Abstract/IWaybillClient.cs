using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IWaybillClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AutoImportRailBillInformationAsync(AutoImportRailBillRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AutoImportRailBillInformationAsync(AutoImportRailBillRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill> GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill> GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo, System.Threading.CancellationToken cancellationToken);

    }
}
