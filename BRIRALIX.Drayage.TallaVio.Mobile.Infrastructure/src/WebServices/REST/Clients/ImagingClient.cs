using System.Threading;
using System.Threading.Tasks;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    /// <summary>
    /// The imaging (documents) service: each operation is api/Imaging/&lt;Operation&gt; relative to
    /// Service.Url, as the viewer URLs in WebServices/Constants.cs; reads take their values in the
    /// query string, writes post their request as JSON.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class ImagingClient : RestClient, IImagingClient
    {
        private const string Path = "api/Imaging/";

        public ImagingClient(IPersistentStorageManager storageManager, IConfigurationManager configurationManager, ISecurityService securityService)
            : base(storageManager, configurationManager, securityService)
        {
        }

        public Task<BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment) => GetBillOfLadingAsync(driver, shipment, ShortTimeout());

        public Task<BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment, CancellationToken cancellationToken) =>
            GetAsync<BEBillOfLading>(Path + "GetBillOfLading?" + Query(("driver", driver), ("shipment", shipment)), cancellationToken);

        public Task<BEBillOfLading> FromUIHS004Async(string shipment) => FromUIHS004Async(shipment, ShortTimeout());

        public Task<BEBillOfLading> FromUIHS004Async(string shipment, CancellationToken cancellationToken) =>
            GetAsync<BEBillOfLading>(Path + "GetBillOfLading_From_UIHS004?" + Query(("shipment", shipment)), cancellationToken);

        public Task<BEDocument> GetDocumentFromCMAsync(string contentKey) => GetDocumentFromCMAsync(contentKey, ShortTimeout());

        public Task<BEDocument> GetDocumentFromCMAsync(string contentKey, CancellationToken cancellationToken) =>
            GetAsync<BEDocument>(Path + "GetDocumentFromCM?" + Query(("contentKey", contentKey)), cancellationToken);

        public Task<BEDocumentTypeList> GetDocumentTypesAsync(bool isRO) => GetDocumentTypesAsync(isRO, ShortTimeout());

        public Task<BEDocumentTypeList> GetDocumentTypesAsync(bool isRO, CancellationToken cancellationToken) =>
            GetAsync<BEDocumentTypeList>(Path + "GetDocumentTypes?" + Query(("isRO", isRO ? "true" : "false")), cancellationToken);

        public Task<BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId) => GetRequiredDocumentsAsync(moveId, ShortTimeout());

        public Task<BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId, CancellationToken cancellationToken) =>
            GetAsync<BEDocumentTypeList>(Path + "GetRequiredDocuments?" + Query(("moveId", moveId)), cancellationToken);

        public Task<BEResult> IndexDocumentAsync(IndexDocumentRequest request) => IndexDocumentAsync(request, ShortTimeout());

        public Task<BEResult> IndexDocumentAsync(IndexDocumentRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "IndexDocument", request, cancellationToken);

        public Task<BEResult> SendDigitalizedDocumentAsync(SendDigitalizeDocumentRequest request) => SendDigitalizedDocumentAsync(request, ShortTimeout());

        public Task<BEResult> SendDigitalizedDocumentAsync(SendDigitalizeDocumentRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendDigitalizedDocument", request, cancellationToken);

        public Task<BEResult> SendMergedPDFToCMAsync(SendMergePDFRequest request) => SendMergedPDFToCMAsync(request, ShortTimeout());

        public Task<BEResult> SendMergedPDFToCMAsync(SendMergePDFRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendMergedPDFToCM", request, cancellationToken);

        public Task<BEResult> CaptureCustomerESignatureAsync(CaptureCustomerESignatureRequest request) => CaptureCustomerESignatureAsync(request, ShortTimeout());

        public Task<BEResult> CaptureCustomerESignatureAsync(CaptureCustomerESignatureRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "CaptureCustomerESignature", request, cancellationToken);

        public Task<BEResult> CreateRetailBOLESignConsolidatedAsync(CombinedBOLESignatureRequest request) => CreateRetailBOLESignConsolidatedAsync(request, ShortTimeout());

        public Task<BEResult> CreateRetailBOLESignConsolidatedAsync(CombinedBOLESignatureRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "CreateRetailBOLESignConsolidated", request, cancellationToken);

        public Task<BEResult> CreateDwellSummaryConsolidatedAsync(CombinedDateDetentionUpdateRequest request) => CreateDwellSummaryConsolidatedAsync(request, ShortTimeout());

        public Task<BEResult> CreateDwellSummaryConsolidatedAsync(CombinedDateDetentionUpdateRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "CreateDwellSummaryConsolidated", request, cancellationToken);

        public Task<BEScanStatusList> GetScannedDocumentStatusAsync(string moveId) => GetScannedDocumentStatusAsync(moveId, ShortTimeout());

        public Task<BEScanStatusList> GetScannedDocumentStatusAsync(string moveId, CancellationToken cancellationToken) =>
            GetAsync<BEScanStatusList>(Path + "GetScannedDocumentStatus?" + Query(("moveId", moveId)), cancellationToken);

        public Task<BEEmailAddressList> GetEmailAddressListAtFacilityAsync(string facilityId) => GetEmailAddressListAtFacilityAsync(facilityId, ShortTimeout());

        public Task<BEEmailAddressList> GetEmailAddressListAtFacilityAsync(string facilityId, CancellationToken cancellationToken) =>
            GetAsync<BEEmailAddressList>(Path + "GetEmailAddressListAtFacility?" + Query(("facilityId", facilityId)), cancellationToken);

        public Task<BEResult> AddEmailAddressesAtFacilityAsync(AddFacilityEmailIdRequest request) => AddEmailAddressesAtFacilityAsync(request, ShortTimeout());

        public Task<BEResult> AddEmailAddressesAtFacilityAsync(AddFacilityEmailIdRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "AddEmailAddressesAtFacility", request, cancellationToken);

        public Task<BEResult> DeleteEmailAddressesAtFacilityAsync(DeleteFacilityEmailIdRequest request) => DeleteEmailAddressesAtFacilityAsync(request, ShortTimeout());

        public Task<BEResult> DeleteEmailAddressesAtFacilityAsync(DeleteFacilityEmailIdRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "DeleteEmailAddressesAtFacility", request, cancellationToken);

        public Task<BEWorkOrderDocumentList> GetScannedDocumentListAsync(string workOrderNo) => GetScannedDocumentListAsync(workOrderNo, ShortTimeout());

        public Task<BEWorkOrderDocumentList> GetScannedDocumentListAsync(string workOrderNo, CancellationToken cancellationToken) =>
            GetAsync<BEWorkOrderDocumentList>(Path + "GetScannedDocumentList?" + Query(("workOrderNo", workOrderNo)), cancellationToken);

        public Task<BEDocument> GetDeliveryReceiptAsync(string workOrderNo) => GetDeliveryReceiptAsync(workOrderNo, ShortTimeout());

        public Task<BEDocument> GetDeliveryReceiptAsync(string workOrderNo, CancellationToken cancellationToken) =>
            GetAsync<BEDocument>(Path + "GetDeliveryReceipt?" + Query(("workOrderNo", workOrderNo)), cancellationToken);

        public Task<BEDocument> GetDocumentAsPdfAsync(string contentKey) => GetDocumentAsPdfAsync(contentKey, ShortTimeout());

        public Task<BEDocument> GetDocumentAsPdfAsync(string contentKey, CancellationToken cancellationToken) =>
            GetAsync<BEDocument>(Path + "GetDocumentAsPdf?" + Query(("contentKey", contentKey)), cancellationToken);

        public Task<BEResult> SendToKeyStonePrintAsync(SendToKeyStonePrintRequest request) => SendToKeyStonePrintAsync(request, ShortTimeout());

        public Task<BEResult> SendToKeyStonePrintAsync(SendToKeyStonePrintRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendToKeyStonePrint", request, cancellationToken);
    }
}
