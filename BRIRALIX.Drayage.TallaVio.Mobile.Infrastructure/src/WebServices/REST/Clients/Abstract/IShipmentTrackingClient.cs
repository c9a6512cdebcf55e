using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IShipmentTrackingClient
    {
        System.Threading.Tasks.Task<string> GetAddressLocationAsync(double latitude, double longitude);

        System.Threading.Tasks.Task<string> GetAddressLocationAsync(double latitude, double longitude, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<string> GetDistanceLocationAsync(string driver, double latitude, double longitude);

        System.Threading.Tasks.Task<string> GetDistanceLocationAsync(string driver, double latitude, double longitude, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<string> GetLocationDriverAsync(string driver);

        System.Threading.Tasks.Task<string> GetLocationDriverAsync(string driver, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SaveTheCurrentLatitudeLongitudeAsync(SavePositionRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SaveTheCurrentLatitudeLongitudeAsync(SavePositionRequest request, System.Threading.CancellationToken cancellationToken);
    }
}
