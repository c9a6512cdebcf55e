/*
 * Contract for a move's documents: upload one page's bytes with type, page number and format; list
 * document types or those required for a move id; and send a merged PDF. Uploading and the merged
 * send both carry position data.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ISendDocumentService
    {
        Task<BEResult> SendDigitalizedDocument(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider);

        Task<BEDocumentTypeList> GetDocumentType();

        Task<BEDocumentTypeList> GetRequiredDocuments(string moveId);

        Task<BEResult> SendMergedPDFToCMAsync(string username, string docType,
            string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider);
    }
}
