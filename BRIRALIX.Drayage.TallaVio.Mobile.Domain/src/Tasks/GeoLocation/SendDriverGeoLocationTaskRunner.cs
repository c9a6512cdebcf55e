/*
 * Background runner that sends the driver's current position to the shipment-tracking service. It
 * reads the local timestamp string from the base definition, works out a UTC copy of it, and puts
 * both into a SavePositionRequest along with the location and the order identifiers. The service
 * call's task is returned without awaiting.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using System;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.GeoLocation
{
    public class SendDriverGeoLocationTaskRunner : BackgroundTask<SendDriverGeoLocationTask, BEResult>
    {
        private readonly IShipmentTrackingClient _WSMobileServiceClient;
        public SendDriverGeoLocationTaskRunner(IShipmentTrackingClient wsmobileServiceClient)
        {
            _WSMobileServiceClient = wsmobileServiceClient;
        }

        public override TaskType Type => TaskType.SaveDriverLocation;
        public override Task<BEResult> Execute(SendDriverGeoLocationTask data)
        {
            // The timestamp is parsed with the same format constant that later formats the UTC
            // value, so the local and UTC strings share one layout.
            var convertDateFormat = new[] { ViewConstants.YYYYMMDDhhmmss_DateTimeFormat };
            // The boolean result of TryParseExact is ignored: if FormattedDate is null or does not
            // match the format under the current culture, parsedDate stays default(DateTime), and
            // DateTimeUtc is built from that value instead of from the report time.
            DateTime.TryParseExact(data.FormattedDate, convertDateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsedDate);
            // DateTimeUtc comes from a parsed value with Kind Unspecified, which ToUniversalTime
            // treats as local time. For example, on a device at UTC-5, a local time of 14:30:00
            // becomes 19:30:00 in the same format, while DateTime keeps the local string and Gmt
            // carries the time zone.
            var request = new SavePositionRequest {
                ProNumber = data.ProNumber,
                Gmt = data.Timezone,
                DateTime = data.FormattedDate,
                Longitude = (double)data.Longitude,
                Latitude = (double)data.Latitude,
                VProvider = data.LocationProvider,
                VAccuracy = data.Accuracy,
                CustomerOrderNo = data.CustomerOrderNo,
                CustomerOrderId = data.CustomerOrderId,
                IsCustomerOnBoardedInConnect = data.IsCustomerOnBoardedInConnect,
                DateTimeUtc = parsedDate.ToUniversalTime().ToString(ViewConstants.YYYYMMDDhhmmss_DateTimeFormat)
            };
            // Errors from the tracking service surface only when the caller awaits this task.
            return _WSMobileServiceClient.SaveTheCurrentLatitudeLongitudeAsync(request);
        }
    }
}
