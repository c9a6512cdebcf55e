/*
 * Dispatches an ObsaliaTask to IObsaliaClient according to its obsaliaWS value. The two list
 * queries return the client's BEObsalia directly. SetRoute and ReceiveDeviation instead build a
 * request object and copy only Result from the client's reply into a fresh BEObsalia, so callers
 * get one return type from every branch. Location and date values all come from members inherited
 * from TaskDefinition.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using static BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants.ObsaliaWS;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Obsalia
{
    /// <summary>
    /// Runs one of four route-service calls chosen by the task's obsaliaWS value and returns its
    /// result as a BEObsalia.
    /// </summary>
    public class ObsaliaTaskRunner : BackgroundTask<ObsaliaTask, BEObsalia>
    {
        private readonly IObsaliaClient _serviceClient;

        public ObsaliaTaskRunner(IObsaliaClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        public override TaskType Type => TaskType.ObsaliaTask;

        public override async System.Threading.Tasks.Task<BEObsalia> Execute(ObsaliaTask data)
        {
            // Stays null for any obsaliaWS value not handled below, and null is then returned.
            BEObsalia response = null;
            switch (data.obsaliaWS)
            {
                case ObsaliaWSType.GetListRoutes:
                    // Passes coordinates, origin and destination ids, accuracy and provider as
                    // separate arguments; no date or timezone is sent for this query.
                    response = await _serviceClient.GetListRoutesAsync(data.Latitude, data.Longitude, data.OriginId, data.DestinationId, data.Accuracy, data.LocationProvider);
                    break;
                case ObsaliaWSType.SetRoute:
                    // ProNumber is taken from the inherited ExternalMoveId, so the task must name
                    // the move whose route is being set.
                    var serSetRouteRequest = new SetRouteRequest()
                    {
                        Latitude = data.Latitude,
                        Longitude = data.Longitude,
                        ProNumber = data.ExternalMoveId,
                        RouteId = data.RouteId,
                        PDate = data.FormattedDate,
                        Timezone = data.Timezone,
                        VAccuracy = data.Accuracy,
                        VProvider = data.LocationProvider
                    };
                    var responseUpdateStatus = await _serviceClient.SetRouteAsync(serSetRouteRequest);
                    // Only Result is carried over; any other data in the SetRoute reply is
                    // dropped.
                    response = new BEObsalia()
                    {
                        Result = responseUpdateStatus.Result
                    };
                    break;
                case ObsaliaWSType.GetListDetailsRoutes:
                    // Needs only coordinates and RouteId; accuracy, provider, date and timezone
                    // are not sent.
                    response = await _serviceClient.GetListDetailsRoutesAsync(data.Latitude, data.Longitude, data.RouteId);
                    break;
                case ObsaliaWSType.ReceiveDeviation:

                    // VSendEmail is passed through as the caller set it, the formatted date goes
                    // in PFechaActual, and the timezone goes in TimeZone.
                    var serviceReceiveDeviationTaskRequest = new RecieveDeviationRequest()
                    {
                        ProNumber = data.ExternalMoveId,
                        RouteId = data.RouteId,
                        VSendEmail = data.VSendEmail,
                        PFechaActual = data.FormattedDate,
                        Longitude = data.Longitude,
                        Latitude = data.Latitude,
                        VAccuracy = data.Accuracy,
                        VProvider = data.LocationProvider,
                        TimeZone = data.Timezone
                    };
                    var responseReceiveDeviation = await _serviceClient.ReceiveDeviationDriverAsync(serviceReceiveDeviationTaskRequest);
                    // As with SetRoute, the wrapper keeps only the reply's Result.
                    response = new BEObsalia()
                    {
                        Result = responseReceiveDeviation.Result
                    };
                    break;

            }
            return response;
        }
    }
}
