/*
 * Fetches piece types and commodities through the injected web service client and returns the
 * client's result as is. The call does not go through the base class's ExecuteServiceOperation
 * wrapper, so any exception from the client reaches the caller instead of becoming a result code
 * of 99.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class GetPieceTypeAndCommService : DomainServiceBase, IGetPieceTypeAndComm
    {
        private readonly IWSMobileServiceClient _client;

        public GetPieceTypeAndCommService(IWSMobileServiceClient client)
        {
            _client = client;
        }
        public async System.Threading.Tasks.Task<BEPieceTypeCommodities> getPieceTypeAndComm()
        {
            return await _client.GetPieceTypeAndCommoditiesAsync();
        }
    }
}
