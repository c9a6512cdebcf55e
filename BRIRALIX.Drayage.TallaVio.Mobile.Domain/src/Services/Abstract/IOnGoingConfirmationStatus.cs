/*
 * Contract for four calls: sending an order status update, stopping a move, sending rail billing
 * and sending an arrival or departure. Each call carries the username, password and device
 * position with accuracy and provider, and answers with a BEResult.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IOnGoingConfirmationStatus
    {
        Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider);

        Task<BEResult> StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider);

        Task<BEResult> SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);

        Task<BEResult> SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider);
    }
}
