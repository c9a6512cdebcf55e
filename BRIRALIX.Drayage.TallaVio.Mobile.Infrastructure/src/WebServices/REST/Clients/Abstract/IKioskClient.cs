using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IKioskClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetBillOfLadingResult> BillOfLadingAsync(string shipment);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetBillOfLadingResult> BillOfLadingAsync(string shipment, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetPegasusDocumentTypesResult> GetDocumentTypesAsync();

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetPegasusDocumentTypesResult> GetDocumentTypesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetMoveDetailResult> GetMoveDetailAsync(string externalMoveId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetMoveDetailResult> GetMoveDetailAsync(string externalMoveId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetMovesByDriverResult> GetMovesByDriverAsync(string externalMoveId, string originLocation, string destLocation, string appointmentDateStart, string appointmentDateEnd, string completionDateStart, string completionDateEnd, string moveDateStart, string moveDateEnd);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEGetMovesByDriverResult> GetMovesByDriverAsync(string externalMoveId, string originLocation, string destLocation, string appointmentDateStart, string appointmentDateEnd, string completionDateStart, string completionDateEnd, string moveDateStart, string moveDateEnd, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEIndexDocumentResult> IndexDocumentAsync(IndexKioskDocumentRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEIndexDocumentResult> IndexDocumentAsync(IndexKioskDocumentRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEOnSendDocumentUpdateTallavio> SubmitAuditDataAsync(SubmitAuditDataRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEOnSendDocumentUpdateTallavio> SubmitAuditDataAsync(SubmitAuditDataRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEVerifyTheDriversAuthenticationFromKioskResult> VerifyTheDriversAuthenticationFromKioskAsync();

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk.BEVerifyTheDriversAuthenticationFromKioskResult> VerifyTheDriversAuthenticationFromKioskAsync(System.Threading.CancellationToken cancellationToken);
    }
}
