using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface ILocationInterfaceClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> GetFacilitiesAsync(System.DateTime pFecha);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> GetFacilitiesAsync(System.DateTime pFecha, System.Threading.CancellationToken cancellationToken);
    }
}
