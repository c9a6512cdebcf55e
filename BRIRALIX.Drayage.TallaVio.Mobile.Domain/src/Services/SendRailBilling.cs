/*
 * Sends rail billing for a move by passing the credentials, additional information, position, date
 * and time zone strings, and location accuracy and provider to the client's SendRailBillingAsync.
 * The call runs inside the base class's ExecuteServiceOperation, whose result the method returns.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class SendRailBilling : DomainServiceBase, ISendRailBilling
    {
        private readonly IWSMobileServiceClient _client;

        public SendRailBilling(IWSMobileServiceClient client)
        {
            _client = client;
        }
        public async Task<BEResult> SendMergedPDFToCMAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {
                return await _client.SendRailBillingAsync(username, password, beAdditionalInformation, latitude, longitude, pDate, timezone, vAccuracy, vProvider);
            });
        }
    }
}
