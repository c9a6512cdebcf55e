using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IImagingClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading> FromUIHS004Async(string shipment);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading> FromUIHS004Async(string shipment, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDocumentFromCMAsync(string contentKey);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDocumentFromCMAsync(string contentKey, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList> GetDocumentTypesAsync(bool isRO);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList> GetDocumentTypesAsync(bool isRO, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> IndexDocumentAsync(IndexDocumentRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> IndexDocumentAsync(IndexDocumentRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendDigitalizedDocumentAsync(SendDigitalizeDocumentRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendDigitalizedDocumentAsync(SendDigitalizeDocumentRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendMergedPDFToCMAsync(SendMergePDFRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendMergedPDFToCMAsync(SendMergePDFRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CaptureCustomerESignatureAsync(Requests.CaptureCustomerESignatureRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CaptureCustomerESignatureAsync(Requests.CaptureCustomerESignatureRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CreateRetailBOLESignConsolidatedAsync(Requests.CombinedBOLESignatureRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CreateRetailBOLESignConsolidatedAsync(Requests.CombinedBOLESignatureRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CreateDwellSummaryConsolidatedAsync(Requests.CombinedDateDetentionUpdateRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> CreateDwellSummaryConsolidatedAsync(Requests.CombinedDateDetentionUpdateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEScanStatusList> GetScannedDocumentStatusAsync(string moveId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEScanStatusList> GetScannedDocumentStatusAsync(string moveId, System.Threading.CancellationToken cancellationToken);

        //To get the email address of the current Facility

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEEmailAddressList> GetEmailAddressListAtFacilityAsync(string facilityId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEEmailAddressList> GetEmailAddressListAtFacilityAsync(string facilityId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AddEmailAddressesAtFacilityAsync(Requests.AddFacilityEmailIdRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AddEmailAddressesAtFacilityAsync(Requests.AddFacilityEmailIdRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> DeleteEmailAddressesAtFacilityAsync(Requests.DeleteFacilityEmailIdRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> DeleteEmailAddressesAtFacilityAsync(Requests.DeleteFacilityEmailIdRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWorkOrderDocumentList> GetScannedDocumentListAsync(string workOrderNo);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWorkOrderDocumentList> GetScannedDocumentListAsync(string workOrderNo, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDeliveryReceiptAsync(string workOrderNo);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDeliveryReceiptAsync(string workOrderNo, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDocumentAsPdfAsync(string contentKey);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument> GetDocumentAsPdfAsync(string contentKey, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendToKeyStonePrintAsync(Requests.SendToKeyStonePrintRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendToKeyStonePrintAsync(Requests.SendToKeyStonePrintRequest request, System.Threading.CancellationToken cancellationToken);
    }
}
