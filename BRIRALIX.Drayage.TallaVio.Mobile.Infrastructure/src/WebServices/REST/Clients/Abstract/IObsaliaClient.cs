using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IObsaliaClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia> GetListDetailsRoutesAsync(double latitude, double longitude, string routeId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia> GetListDetailsRoutesAsync(double latitude, double longitude, string routeId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia> GetListRoutesAsync(double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia> GetListRoutesAsync(double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> ReceiveDeviationDriverAsync(RecieveDeviationRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> ReceiveDeviationDriverAsync(RecieveDeviationRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendDeviationAlertEmailAsync(SendDeviationAlertRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendDeviationAlertEmailAsync(SendDeviationAlertRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SetRouteAsync(SetRouteRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SetRouteAsync(SetRouteRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime, System.Threading.CancellationToken cancellationToken);
    }
}
