/*
 * Contract that sends credentials, latitude and longitude, date-time, GMT value, accuracy,
 * provider and pro number, and returns a BEResult.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ISendDriverGeolocationService
    {
        Task<BEResult> SaveTheCurrentLatitudeLongitude(string vUsername, string vPassword, double vLatitude, double vLongitude, string vDateTime, string vGmt, string vAccuracy, string vProvider, string vProNumber);
    }
}
