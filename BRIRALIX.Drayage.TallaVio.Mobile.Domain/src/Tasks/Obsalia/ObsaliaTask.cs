/*
 * Carries the inputs for every route-service call in one type. ObsaliaTaskRunner reads only the
 * subset its switch branch needs, plus the inherited location and date fields.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using static BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants.ObsaliaWS;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Obsalia
{
    /// <summary>
    /// Task payload for route-service calls; which fields matter depends on obsaliaWS.
    /// </summary>
    public class ObsaliaTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.ObsaliaTask;
        public ObsaliaWSType obsaliaWS { get; set; }
        /// <summary>
        /// Read only by the GetListRoutes branch, together with DestinationId.
        /// </summary>
        public string OriginId { get; set; }
        public string DestinationId { get; set; }
        public string RouteId { get; set; }
        public int VSendEmail { get; set; }
        public string ActionType { get; set; }
    }
}
