/*
 * Loads the list of document types from the mobile web service client. Unlike the services built
 * on DomainServiceBase, it handles failure itself: any exception from the call is swallowed and
 * replaced by a new BEDocumentTypeList with only Result set, to 1.
 */
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class CommonTypesService : ICommonTypesService
    {
        private readonly IWSMobileServiceClient _wsMobileServiceClient;

        public CommonTypesService(IWSMobileServiceClient wsMobileServiceClient)
        {

            _wsMobileServiceClient = wsMobileServiceClient;
        }

        public async Task<BEDocumentTypeList> GetAll()
        {
            try
            {
                return await _wsMobileServiceClient.GetDocumentTypesAsync();
            }
            catch (Exception)
            {
                var response = new BEDocumentTypeList { Result = 1 };
                return response;
            }
        }
    }
}
