/*
 * Background runner that fetches the details of a move from the moves service, sending the
 * device's location, time and accuracy data with the request. Every argument comes from the base
 * TaskDefinition, and the client's task is returned unawaited.
 */
using System;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class GetMoveDetailTaskRunner: BackgroundTask<GetMoveDetailTask, BEMoveDetail>
    {
        private readonly IMovesClient _client;
        public GetMoveDetailTaskRunner(IMovesClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.GetMoveDetails;

        public override Task<BEMoveDetail> Execute(GetMoveDetailTask data)
        {
            // The arguments are positional: latitude, longitude, formatted date, time zone,
            // accuracy, provider, then the external move id, so their order must match the client
            // method's parameter list.
            return  _client.GetMoveDetailAsync((double) data.Latitude, (double)data.Longitude, data.FormattedDate,
                        data.Timezone, data.Accuracy, data.LocationProvider, data.ExternalMoveId);
        }
    }
}
