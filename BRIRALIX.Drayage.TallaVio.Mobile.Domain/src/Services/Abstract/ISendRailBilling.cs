/*
 * Contract with one call, SendMergedPDFToCMAsync, that takes credentials, a
 * BEAdditionalInformation, position, date and time zone, and returns a BEResult.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ISendRailBilling
    {
        Task<BEResult> SendMergedPDFToCMAsync(string username, string password, BEAdditionalInformation beAdditionalInformation,
            double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);
    }
}
